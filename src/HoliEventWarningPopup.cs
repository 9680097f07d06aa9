/*
 * Opens a popup by activating the back panel and firing the In trigger; OnHide plays the popup-out
 * sound and Out trigger, then hides 0.4 seconds later.
 */
using UnityEngine;

public class HoliEventWarningPopup : UIBaseProperty {
	public override void Show()
	{
		UIRoot.root.popups.backPanel.SetActive(true);
		base.Show();
		root.GetComponent<Animator>().SetTrigger("In");
	}

	public void OnShow()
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
