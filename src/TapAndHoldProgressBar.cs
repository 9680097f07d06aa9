using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slider of the tap-and-hold tutorial: it fills while a customer is held, and the recipe opens
/// once it passes 0.9 (meCustomer.LongPressEvent).
/// </summary>
public class TapAndHoldProgressBar : MonoBehaviour
{
    public static TapAndHoldProgressBar instance;

    public Slider TSlider;

    /// <summary>
    /// Seconds of holding that fill the slider.
    /// </summary>
    public float holdTime = 1f;

    private bool isHolding;

    void Awake()
    {
        instance = this;
    }

    public void StartProgressBar()
    {
        TSlider.value = 0f;
        isHolding = true;
    }

    public void StopPregressBar()
    {
        isHolding = false;
        TSlider.value = 0f;
    }

    void Update()
    {
        if (isHolding)
        {
            TSlider.value = Mathf.Clamp01(TSlider.value + Time.deltaTime / holdTime);
        }
    }
}
