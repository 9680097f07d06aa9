/*
 * Reward popup whose methods set header and message text, map currency types to icons and close
 * with an Out animation followed by Hide after 0.4 s, sending a stored callback target if one is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

using meUI;

public class UIPopupSupplyReward : UIMonoProperty
{
	public GameObject refPoint;
	public Text txHeader;
	public Text txMessage;
	public Text txokbtn;

	public Sprite spDimaond;
	public Sprite spCoins;
	public Sprite spSupply;

	public GameObject videoAdBlock;

	[System.Serializable]
	public class DailyBonusCount
	{
		public UIDailyBonusType type;
		public int count;
	}

	public DailyBonusCount[] bonus;

	[System.Serializable]
	public class UIDailyBonusReward
	{
		public GameObject root;
		public Image icon;
		public Text txCount;
	}

	public UIDailyBonusReward[] UIbonus;

	public GameObject dialogBlock;
	public GameObject rewardBlock;

	public string dailyBonusMessage;
	public string rewardMessage;
	GameObject yesObj;
	GameObject noObj;
	string yesMethodName;
	string noMethodName;
	public string GenerelHeader;
	public string GenerelMsg;
	bool isBackPanelOn;

	public override void Show ()
	{
		base.Show ();
		root.GetComponent<Animator>().SetTrigger("In");
	}

	public void ShowInfo(string header, string msg)
	{
		txHeader.text = header;
		txMessage.text = msg;
	}

	/// <summary>
	/// Returns null for any type other than SUPPLY, COINS or DIAMONDS.
	/// </summary>
	Sprite GetIconSprite(UIDailyBonusType currncy)
	{
		if(currncy == UIDailyBonusType.SUPPLY)
		{
			return spSupply;
		}

		else if(currncy == UIDailyBonusType.COINS)
		{
			return spCoins;

		}
		else if(currncy == UIDailyBonusType.DIAMONDS)
		{
			return spDimaond;
		}

		return null;
	}

	/// <summary>
	/// Sends the close target only when both receiver and method name are set, and turns the shared
	/// back panel off only if isBackPanelOn is true.
	/// </summary>
	public void OnCloseButton()
	{
		if(noObj != null && noMethodName != null)
		{
			noObj.SendMessage(noMethodName);
		}

		if(isBackPanelOn)
		{
			isBackPanelOn = false;
			UIRoot.root.popups.backPanel.SetActive(false);
		}

		root.GetComponent<Animator>().SetTrigger("Out");
        Invoke("Hide", 0.4f);

		UIRoot.root.PlayLocationAudio (UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
	}

	/// <summary>
	/// A label other than "OK" sends yesMethodName to yesObj; unlike OnCloseButton, this handler
	/// leaves the back panel alone.
	/// </summary>
	public void OnOkButton()
	{
		if(txokbtn.text != "OK")
		{
			if (yesObj != null) {
				
				Debug.Log ("On Watch Ads " + yesMethodName);
				yesObj.SendMessage (yesMethodName);
			}
		}

		root.GetComponent<Animator>().SetTrigger("Out");
        Invoke("Hide", 0.4f);

		UIRoot.root.PlayLocationAudio (UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
	}
}
