/*
 * Yes/no confirmation popup with two layouts, one with an icon and caption and one without. Both
 * SetWarningMessage overloads go through SetCommonValues, which stores the Yes receiver and method
 * name, colours the buttons and shows the popup with its In animation. Show and Hide are declared
 * new, so their sounds play only when called through a UIPopupsWarning reference, not through the
 * base type.
 */
using UnityEngine;
using UnityEngine.UI;
using meUI;

public class UIPopupsWarning : UIMonoProperty {

	public GameObject withIconBlock;
	public GameObject withoutIconBlock;

	public Text txHeader;
	public Text txMessagewithoutIcon;
	public Text txMessagewithIcon;
	public Text txIconMsg;
	public Button btnYes;
	public Button btnNo;
	public Image Icon;
	
	GameObject tempGameobject;
	string methodName;

	public Sprite spGreen;
	public Sprite spRed;

	public void SetWarningMessage (string header, string message,Sprite icon,string iconMsg,GameObject actionObj, string actionMethod,bool isYesPriority)
	{
		SetCommonValues(true, header, actionObj, actionMethod, isYesPriority);

		txMessagewithIcon.text = message;
		Icon.sprite = icon;
		txIconMsg.text = iconMsg;
	}
	
	public void SetWarningMessage (string header, string message,GameObject actionObj, string actionMethod , bool isYesPriority)
	{
		SetCommonValues(false, header, actionObj, actionMethod, isYesPriority);

		txMessagewithoutIcon.text = message;
	}


	void SetCommonValues(bool iswithIcon,string header, GameObject actionObj, string actionMethod , bool isYesPriority)
	{
		withIconBlock.SetActive(iswithIcon);
		withoutIconBlock.SetActive(!iswithIcon);

		tempGameobject = actionObj;
		methodName = actionMethod;
		
		txHeader.text = header;

		// The preferred choice gets the green sprite; with isYesPriority false, No turns green and
		// Yes turns red.
		if(isYesPriority)
		{
			btnYes.gameObject.GetComponent<Image>().sprite = spGreen;
			btnNo.gameObject.GetComponent<Image>().sprite = spRed;
		}
		else
		{
			btnYes.gameObject.GetComponent<Image>().sprite = spRed;
			btnNo.gameObject.GetComponent<Image>().sprite = spGreen;
		}

		Show();

		root.GetComponent<Animator>().SetTrigger("In");
	}

	/// <summary>
	/// Reopens the pause menu when the game is paused, then hides at once instead of after the 0.4
	/// s delay used by OnYesButton.
	/// </summary>
	public void OnCloseButton()
	{
		if(meGameController.controller.gameState == meGameController.GameState.Pause)
		{
			UIRoot.root.popups.pausemenu.Show();
            UIRoot.root.isbackButtonWorking = false;
        }

        root.GetComponent<Animator> ().SetTrigger ("Out");

				Hide ();
	}

	/// <summary>
	/// Sends methodName to the stored receiver, if any, then plays Out and hides 0.4 s later; a No
	/// press reaches no stored target.
	/// </summary>
	public void OnYesButton()
	{
		Debug.Log((tempGameobject != null ? tempGameobject.name : "null") + "  " + methodName);

		if (tempGameobject != null) {		
			
			tempGameobject.SendMessage (methodName);
		}
		
		root.GetComponent<Animator>().SetTrigger("Out");

		Invoke("Hide",0.4f);
	}

	public new void Show()
	{
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource,UIRoot.root.uiAudio.uiPopupIn,false);
		base.Show();
		
	}

	public new void Hide()
	{
		Debug.Log("-----:: hide warning popup ::-----");
		base.Hide();
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource,UIRoot.root.uiAudio.uiPopupOut,false);
	}
}
