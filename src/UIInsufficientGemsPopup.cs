/*
 * Popup shown when the player lacks gems, whose store button opens the gem tab of the purchase
 * screen. Showing and hiding it switches the shared back panel, and showing it also plays the In
 * animation.
 */
using UnityEngine;
public class UIInsufficientGemsPopup : UIBaseProperty
{
    public override void Show()
    {
        UIRoot.root.popups.backPanel.SetActive(true);
        base.Show();
        root.GetComponent<Animator>().SetTrigger("In");
    }

    public void OnShow()
    {
        // An open daily challenges panel is hidden first, so this popup is not shown over it.
        if (UIRoot.root.dailyChallenges.root.activeSelf)
        {
            UIRoot.root.dailyChallenges.Hide();
        }

        Show();
    }

    public override void Hide()
    {
        UIRoot.root.popups.backPanel.SetActive(false);
        base.Hide();
    }

    public void OnHide()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
        Hide();
    }

    public void OnStoreButton()
    {
        OnHide(); UIRoot.root.iapData.Show(); UIRoot.root.iapData.OnGemsButtonClicked();
        
    }
}
