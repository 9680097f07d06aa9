using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The timer bar of a UIKitchenItemProgress, on its childObject: cookingBar fills over the cooking
/// time, then burningBar over the burning time. The bar hides itself when stopped or when a run
/// ends; a drink run that ends raises onDrinkDone, which makes the dispenser fill a glass.
/// </summary>
public class ProgressBar : MonoBehaviour
{
    public delegate void OnDrinkDone();
    public static OnDrinkDone onDrinkDone;

    public Image cookingBar;
    public Image burningBar;

    private float cookingTime;
    private float burningTime;
    private float elapsed;
    private bool isRunning;
    private bool isDrink;

    public void StartCooking(float cook, float burn)
    {
        Run(cook, burn, false);
    }

    public void StartProgress(float time, bool isDrink)
    {
        Run(time, 0f, isDrink);
    }

    private void Run(float cook, float burn, bool drink)
    {
        cookingTime = cook;
        burningTime = burn;
        isDrink = drink;
        elapsed = 0f;
        cookingBar.fillAmount = 0f;
        burningBar.fillAmount = 0f;
        isRunning = true;
        gameObject.SetActive(true);
    }

    public void Stop()
    {
        isRunning = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// In a tutorial without burning the bar holds full at cooked until the item is picked up.
    /// </summary>
    public void SetNoBurnTutorial()
    {
        isRunning = false;
        cookingBar.fillAmount = 1f;
    }

    void Update()
    {
        if (!isRunning)
        {
            return;
        }
        // Scaled time, so the bar halts while the game is paused.
        elapsed += Time.deltaTime;
        cookingBar.fillAmount = Mathf.Clamp01(elapsed / cookingTime);
        if (elapsed < cookingTime + burningTime)
        {
            if (elapsed > cookingTime)
            {
                burningBar.fillAmount = (elapsed - cookingTime) / burningTime;
            }
            return;
        }
        Stop();
        if (isDrink)
        {
            onDrinkDone();
        }
    }
}
