using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The loading bar on the loading screen. It fills over loadingTime seconds from the moment it is
/// shown and then raises onLoadingComplete once; UIRoot hides the loading screen on it and opens
/// the story or the home screen.
/// </summary>
public class UIProgressbar : MonoBehaviour
{
    public delegate void OnLoadingComplete();
    public static OnLoadingComplete onLoadingComplete;

    public Image fillImage;
    public float loadingTime = 3f;

    private float progress;
    private bool isComplete;

    private void OnEnable()
    {
        progress = 0f;
        isComplete = false;
        fillImage.fillAmount = 0f;
    }

    private void Update()
    {
        if (isComplete)
        {
            return;
        }
        progress = Mathf.Clamp01(progress + Time.deltaTime / loadingTime);
        fillImage.fillAmount = progress;
        if (progress >= 1f)
        {
            isComplete = true;
            Debug.Log("Loading complete");
            if (onLoadingComplete != null)
            {
                onLoadingComplete();
            }
        }
    }
}
