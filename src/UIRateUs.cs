using UnityEngine;
using meUI;

/// <summary>
/// Rate-us prompt, opened by the market on close once enough levels were played this session.
/// Showing it records "firstTimeRateUsShown" = 1, so later prompts wait for the remote interval,
/// and starts the session count again.
/// </summary>
public class UIRateUs : UIMonoProperty
{
    public override void Show()
    {
        PlayerPrefs.SetInt("firstTimeRateUsShown", 1);
        UIRoot.root.preLevelSelect.LevelsPlayedInCurrentSession = 0;
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupIn, false);
        base.Show();
    }

    /// <summary>
    /// Opens the store page through the settings panel's link and closes the prompt.
    /// </summary>
    public void OnRateButton()
    {
        UIRoot.root.popups.settings.TaketoURL();
        OnCloseButton();
    }

    public void OnCloseButton()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
        Hide();
    }
}
