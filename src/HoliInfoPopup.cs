/*
 * Popup opened from OnSettingsButton; showing it activates the back panel and fires In, and OnHide
 * plays the out sound and Out trigger before delaying Hide.
 */
using UnityEngine;
using meUI;

public class HoliInfoPopup : UIMonoProperty {
	public override void Show()
	{
		UIRoot.root.popups.backPanel.SetActive(true);
		base.Show();
		root.GetComponent<Animator>().SetTrigger("In");
	}

	public void OnSettingsButton()
	{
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
		root.GetComponent<Animator>().SetTrigger("Out");
		Invoke("Hide", 0.4f);
	}
}
