using UnityEngine;
using UnityEngine.UI;
using meUI;

/// <summary>
/// Offers a locked cuisine for gems. UICuisineScreen.OnSelectedCuisine fills the texts and icon
/// and records the 1-based cuisineIndex before Show.
/// </summary>
public class UnlockCuisinePopup : UIMonoProperty
{
    public Text cuisineName;
    public Text content;
    public string[] contentText;
    public Image icon;
    public Sprite[] iconCuisine;

    public override void Show()
    {
        UIRoot.root.popups.backPanel.SetActive(true);
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupIn, false);
        base.Show();
    }

    public void OnHide()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
        UIRoot.root.popups.backPanel.SetActive(false);
        Hide();
    }

    /// <summary>
    /// The unlock button. The level controller takes the 0-based cuisine index; with too few gems
    /// it opens the insufficient-gems popup instead.
    /// </summary>
    public void OnUnlockButton()
    {
        meLevelController.instance.isNewCuisineUnlockingUsingGems(UIRoot.root.cuisineScreen.cuisineIndex - 1);
    }
}
