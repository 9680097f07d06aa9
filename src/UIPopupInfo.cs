/*
 * Drives one info popup that is reused for plain messages, daily and one-off reward notices, a
 * video-ad-unavailable notice and a gift-box animation. The Show... methods rewrite the shared
 * header, message, button label and reward slots, and many of them also rewrite the stored yes/no
 * callback targets. Anything a call leaves unset carries over from the previous call. Only
 * ShowLayOverinfo and ShowDailyBonusPossibility call Show themselves; the others return this
 * instance. OnOkButton and OnCloseButton read the stored targets, send the named method by
 * SendMessage, play the Out animation and hide after 0.4 s. The gift path runs ShowSpecialReward,
 * then ShowSpecialRewardPopup on tap, then two coroutines ending in ContinueOut, with
 * isSpecialGiftAnimationPlaying true throughout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Spine.Unity;

using meUI;

public class UIPopupInfo : UIMonoProperty
{
	public GameObject refPoint;
	public Text txHeader;
	public Text txMessage;
	public Text txokbtn;

	public Sprite spDimaond;
	public Sprite spCoins;
	public Sprite spSupply;

	public GameObject videoAdBlock;
	public GameObject closeButton;

	/// <summary>
	/// Inspector-set bonus entry. ShowDailyBonusPossibility pairs bonus[i] with UIbonus[i] by
	/// index, so bonus needs at least as many entries as UIbonus.
	/// </summary>
	[System.Serializable]
	public class DailyBonusCount
	{
		public UIDailyBonusType type;
		public int count;
	}

	public DailyBonusCount[] bonus;

	/// <summary>
	/// One reward slot: root is toggled to show or hide it, icon comes from GetIconSprite and
	/// txCount gets an "X n" label.
	/// </summary>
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
	/// <summary>
	/// Callback targets stored by the Show... methods and read when a button is pressed; each pair
	/// is a receiver plus a method name passed to SendMessage.
	/// </summary>
	GameObject yesObj;
	GameObject noObj;
	string yesMethodName;
	string noMethodName;

	public List<PopUpData> popUpDataList = new List<PopUpData> ();
	public List<PopUpTitleImage> popUpSprite = new List<PopUpTitleImage> ();
	public string GenerelHeader;
	public string GenerelMsg;

	/// <summary>
	/// Set only by ShowLayOverinfo, so OK or close turns the shared back panel off again once, and
	/// only when this popup turned it on.
	/// </summary>
	bool isBackPanelOn;

	public GameObject AnimationPrefeb;
	public GameObject giftBoxParticle;
	public GameObject rewardSupplyIcon;
	public GameObject supplyiconRoot;
	public GameObject suplyTextFeedback;
	public GameObject supplyTextHeading;
	public GameObject backEffectRoot;
	public Button SpecialGiftButton;
	private bool isSpecialGiftAnimationPlaying = false;

	/// <summary>
	/// True from ShowSpecialReward until ContinueOut finishes the gift sequence.
	/// </summary>
	public bool isUIAnimationPlaying(){

		return isSpecialGiftAnimationPlaying;
	}

	public GameObject watchAdButton;
    public GameObject generalPopUpButton;

    [Header("---------PopUp Data------------")]
    public TextAsset PopUpData;

    private PopUpData popUpData;
    public Image titleImage;

    /// <summary>
    /// PopUpData must be assigned in the Inspector, since its text is read unconditionally once at
    /// startup.
    /// </summary>
    void Start()
    {
        string sData = PopUpData.text;
        ReadData(sData);
    }

    void ReadData(string XMLData)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // A null resolver stops the parser from loading any external resource the XML refers to,
        // so parsing depends only on the asset's own text.
        xmlDoc.XmlResolver = null;
        TextReader tr = new StringReader(XMLData);
        xmlDoc.Load(tr);

        // Every <Data> element becomes one PopUpData from its children named title and Descripton;
        // a missing child makes SelectSingleNode return null and InnerText throw.
        XmlNodeList Datas = xmlDoc.GetElementsByTagName("Data");
        int count = Datas.Count;

        for (int i = 0; i < count; i++)
        {
            popUpData = new PopUpData();
            // Entries are appended and then read back by index i, which is the new entry only when
            // popUpDataList starts empty.
            popUpDataList.Add(popUpData);
            popUpDataList[i].Title = Datas[i].SelectSingleNode("title").InnerText;
            popUpDataList[i].Descriptaion = Datas[i].SelectSingleNode("Descripton").InnerText;
        }
    }

    /// <summary>
    /// Activates through the base class, then fires the In trigger that the button handlers' Out
    /// trigger reverses.
    /// </summary>
    public override void Show ()
	{
		base.Show ();
		root.GetComponent<Animator>().SetTrigger("In");
    }

    public SkeletonGraphic giftBoxSkeletonAnimation;
    /// <summary>
    /// Changes only the two texts; it neither shows the popup nor touches the button label or
    /// callbacks.
    /// </summary>
    public void ShowInfo(string header, string msg)
	{
		txHeader.text = header;
		txMessage.text = msg;
	}



	/// <summary>
	/// Shows a message over the shared back panel. Because the label is "OK" and the yes target is
	/// cleared, pressing the button only closes. ID must index popUpSprite; a null sprite keeps the
	/// previous title image.
	/// </summary>
	public void ShowLayOverinfo(int ID,string header, string msg)
	{
		UIRoot.root.popups.backPanel.SetActive(true);
		
		isBackPanelOn = true;

		if (popUpSprite[ID].TitleImage != null)
		{
			titleImage.sprite = popUpSprite[ID].TitleImage;
		}

		txHeader.text = header;
		txMessage.text = msg;
		txokbtn.text = "OK";

		yesObj = null;
		yesMethodName = null;
		noObj = null;
		noMethodName = null;
		watchAdButton.SetActive(false);
        generalPopUpButton.SetActive(true);

        Show ();
	}


	/// <summary>
	/// Fills each UIbonus slot from the matching bonus entry and opens the popup. For example,
	/// entries COINS 100 and DIAMONDS 0 show slot 0 as "X 100" with the coin sprite. Slot 1 is
	/// hidden, though its text still becomes "X 0".
	/// </summary>
	public void ShowDailyBonusPossibility()
	{
		dialogBlock.SetActive(true);
		rewardBlock.SetActive(true);

		for(int i = 0; i < UIbonus.Length; i ++)
		{
			UIbonus[i].root.SetActive(bonus[i].count > 0);
			UIbonus[i].icon.sprite = GetIconSprite(bonus[i].type);
			UIbonus[i].txCount.text = "X " + bonus[i].count;
		}

		videoAdBlock.SetActive(false);

		txHeader.text = GenerelHeader;
		txMessage.text = GenerelMsg;
		txokbtn.text = "OK";

		yesObj = null;
		yesMethodName = null;
		noObj = null;
		noMethodName = null;
		watchAdButton.SetActive(false);
        generalPopUpButton.SetActive(true);

        Show ();
	}

	/// <summary>
	/// Stores Direct2 and method as the OK target without calling Show. The target fires only when
	/// btnMsg differs from "OK": with "RETRY" and "Foo", OnOkButton sends Foo to Direct2, while
	/// with "OK" it sends nothing. Unlike the other overloads, this one hides titleImage when the
	/// sprite for ID is null.
	/// </summary>
	public UIPopupInfo ShowGeneralInfo(int ID,string header, string msg, string btnMsg, GameObject Direct2 = null, string method = null)
	{

		if (popUpSprite[ID].TitleImage != null)
		{
			titleImage.enabled = true;
			titleImage.sprite = popUpSprite[ID].TitleImage;
		}
		else
		{
			titleImage.enabled = false;
		}

		txHeader.text = header;
		txMessage.text = msg;
		txokbtn.text = btnMsg;

		yesObj = Direct2;
		yesMethodName = method;
		noObj = null;
		noMethodName = null;
		watchAdButton.SetActive(false);
        generalPopUpButton.SetActive(true);

        return this;
	}

	/// <summary>
	/// Like the shorter overload, but also stores a close target, which OnCloseButton sends when
	/// both nobj and nomethod are non-null, and plays the reward sound. A null sprite keeps the
	/// previous title image and its enabled state.
	/// </summary>
	public UIPopupInfo ShowGeneralInfo(int ID, string header, string msg, string btnMsg, GameObject yesObj1, string yesMethod,GameObject nobj,string nomethod)
	{

		if (popUpSprite [ID].TitleImage != null) {
			titleImage.sprite = popUpSprite [ID].TitleImage;
		}

		txHeader.text = header;
		txMessage.text = msg;
		txokbtn.text = btnMsg;

		yesObj = yesObj1;
		yesMethodName = yesMethod;
		noObj = nobj;
		noMethodName = nomethod;
		UIRoot.root.PlayLocationAudio (UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow, false);

		watchAdButton.SetActive(false);
        generalPopUpButton.SetActive(true);

        return this;
	}

	/// <summary>
	/// Same as the eight-argument ShowGeneralInfo except that the watch-ad button replaces the
	/// general button.
	/// </summary>
	public UIPopupInfo ShowGeneralInfoForVideoAd(int ID, string header, string msg, string btnMsg, GameObject yesObj1, string yesMethod,GameObject nobj,string nomethod)
	{

		if (popUpSprite [ID].TitleImage != null) {
			titleImage.sprite = popUpSprite [ID].TitleImage;
		}

		txHeader.text = header;
		txMessage.text = msg;
		txokbtn.text = btnMsg;

		yesObj = yesObj1;
		yesMethodName = yesMethod;
		noObj = nobj;
		noMethodName = nomethod;
		UIRoot.root.PlayLocationAudio (UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow, false);

		watchAdButton.SetActive(true);
        generalPopUpButton.SetActive(false);

        return this;
	}

	/// <summary>
	/// Hides every reward slot and shows the video-ad block; header, message and stored callbacks
	/// keep their earlier values.
	/// </summary>
	public UIPopupInfo ShowVideoAdUnavailable()
	{
		dialogBlock.SetActive(true);
		rewardBlock.SetActive(true);

		for(int i = 0; i < UIbonus.Length; i ++)
		{
			UIbonus[i].root.SetActive(false);
		}

		videoAdBlock.SetActive(true);

		watchAdButton.SetActive(false);
        generalPopUpButton.SetActive(true);

        txokbtn.text = "OK";
		return this;
	}

	/// <summary>
	/// Shows a single reward in slot 0, so UIbonus needs at least one entry; the header,
	/// videoAdBlock and callbacks stay as they were.
	/// </summary>
	public UIPopupInfo ShowRewardPopUp(UIDailyBonusType type, int count)
	{
		dialogBlock.SetActive(true);
		rewardBlock.SetActive(true);

		for(int i = 0; i < UIbonus.Length; i ++)
		{
			UIbonus[i].root.SetActive(false);
		}

		UIbonus[0].icon.sprite = GetIconSprite(type);
		UIbonus[0].txCount.text = "X " + count;
		UIbonus[0].root.SetActive(true);
		
		txokbtn.text = "OK";

		// Concatenating with string.Empty turns a null rewardMessage into an empty string.
		txMessage.text = string.Empty + rewardMessage;

		UIRoot.root.PlayLocationAudio (UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow, false);

		watchAdButton.SetActive(false);
        generalPopUpButton.SetActive(true);

        return this;
	}

	/// <summary>
	/// Same single-slot layout as ShowRewardPopUp, but it also resets the header to GenerelHeader,
	/// uses dailyBonusMessage and hides the video-ad block.
	/// </summary>
	public UIPopupInfo ShowDailyRewardPopUp(UIDailyBonusType type, int count)
	{
		txHeader.text = GenerelHeader;

		dialogBlock.SetActive(true);
		rewardBlock.SetActive(true);

		for(int i = 0; i < UIbonus.Length; i ++)
		{
			UIbonus[i].root.SetActive(false);
		}

		UIbonus[0].icon.sprite = GetIconSprite(type);
		UIbonus[0].txCount.text = "X " + count;
		UIbonus[0].root.SetActive(true);
		
		txokbtn.text = "OK";

		txMessage.text = string.Empty + dailyBonusMessage;	

		videoAdBlock.SetActive(false);
		UIRoot.root.PlayLocationAudio (UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow, false);

		watchAdButton.SetActive(false);
        generalPopUpButton.SetActive(true);

        return this;
	}

	/// <summary>
	/// Single reward with caller-supplied texts. It clears only the close target and keeps the
	/// label "OK", so OnOkButton sends no stored yes target. dialogBlock and rewardBlock keep their
	/// current state.
	/// </summary>
	public UIPopupInfo ShowGeneralRewardPopUp(int ID,UIDailyBonusType type, int count,string header,string body)
	{

		if (popUpSprite[ID].TitleImage != null)
		{
			titleImage.sprite = popUpSprite[ID].TitleImage;
		}

		noObj = null;
		noMethodName = null;

		videoAdBlock.SetActive(false);

		for(int i = 0; i < UIbonus.Length; i ++)
		{
			UIbonus[i].root.SetActive(false);
		}

		UIbonus[0].icon.sprite = GetIconSprite(type);
		UIbonus[0].txCount.text = "X " + count;
		UIbonus[0].root.SetActive(true);

		txokbtn.text = "OK";


		txMessage.text = string.Empty + body;
		txHeader.text =  string.Empty + header;

		// Any exception from playing the sound is discarded, so the buttons below are still set.
		try {
			UIRoot.root.PlayLocationAudio (UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow, false);
		} catch (System.Exception) {
			
		}

		watchAdButton.SetActive(false);
        generalPopUpButton.SetActive(true);

        return this;
	}

	public UIPopupInfo ShowSpecialRewardPopUp(UIDailyBonusType type, int count,string header,string body)
	{
		yesObj = null;
		yesMethodName = null;
		noObj = null;
		noMethodName = null;

		dialogBlock.SetActive(true);
		rewardBlock.SetActive(true);

		videoAdBlock.SetActive(false);

		for(int i = 0; i < UIbonus.Length; i ++)
		{
			UIbonus[i].root.SetActive(false);
		}

		UIbonus[0].icon.sprite = GetIconSprite(type);
		UIbonus[0].txCount.text = "X " + count;
		UIbonus[0].root.SetActive(true);

		// Because the label is "CLAIM" and not "OK", OnOkButton will fire the yes callback. This
		// method clears it, so no target stored by an earlier call is fired.
		txokbtn.text = "CLAIM";


		txMessage.text = string.Empty + body;
		txHeader.text =  string.Empty + header;

		UIRoot.root.PlayLocationAudio (UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiRewardShow, false);

		watchAdButton.SetActive(false);
        generalPopUpButton.SetActive(true);

        return this;
	}

	/// <summary>
	/// Blurs the game, shows the looping GiftBox animation with a tap prompt and disables the HUD
	/// buttons until ContinueOut re-enables them.
	/// </summary>
	public void ShowSpecialReward()
	{
		isSpecialGiftAnimationPlaying = true;
		meGameController.controller.DoBlur(true);
		AnimationPrefeb.SetActive(true);

		giftBoxSkeletonAnimation.Initialize (true);
		giftBoxSkeletonAnimation.AnimationState.SetAnimation (0, "GiftBox", true);
		suplyTextFeedback.SetActive (true);
		suplyTextFeedback.GetComponent<Text> ().text = "TAP TO OPEN";
		supplyTextHeading.SetActive (true);
		backEffectRoot.SetActive (true);

		UIRoot.root.dailyRewardManager.HUDButtonInteractable (false);

	}

	/// <summary>
	/// The button is made non-interactable first, so a second tap cannot start the coroutine again;
	/// the one-shot Tap animation replaces the loop on track 0.
	/// </summary>
	public void ShowSpecialRewardPopup(){

		SpecialGiftButton.interactable = false;


		giftBoxSkeletonAnimation.AnimationState.SetAnimation (0, "Tap", false);

		StartCoroutine (StartGiftboxAnimation ());

	}

	/// <summary>
	/// Timed reveal lasting 0.5 + 0.7 + 0.75 + 2.5 = 4.45 s before supplies fly to the HUD.
	/// </summary>
	IEnumerator StartGiftboxAnimation(){


		suplyTextFeedback.GetComponent<Text> ().text = "HERE IS A GIFT OF 50 SUPPLIES";
		suplyTextFeedback.SetActive (true);
		supplyTextHeading.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		backEffectRoot.SetActive (false);
		giftBoxParticle.SetActive (true);

		yield return new WaitForSeconds (0.7f);


		supplyiconRoot.SetActive (true);

		yield return new WaitForSeconds (0.75f);

		// Reinitializes the skeleton before setting the one-shot Out animation.
		giftBoxSkeletonAnimation.Initialize (true);
		giftBoxSkeletonAnimation.AnimationState.SetAnimation (0, "Out", false);

		giftBoxParticle.SetActive (false);

		yield return new WaitForSeconds (2.5f);

		suplyTextFeedback.SetActive (false);
		StartSupplyToHUD ();

	}

	void StartSupplyToHUD(){
		StartCoroutine (SupplyToHUD ());
	}


	/// <summary>
	/// Any type other than SUPPLY, COINS or DIAMONDS returns null, leaving the slot's Image without
	/// a sprite.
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
	/// Sends the stored close target when both receiver and name are set. The Out trigger then
	/// plays while Invoke waits 0.4 s to call Hide.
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
	/// The button label switches the yes callback: "OK" only closes, and any other label first
	/// sends yesMethodName to yesObj. The close target is never sent here.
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
	/// Spawns five supply effects 0.15 s apart, each flying from the reward icon to the HUD supply
	/// image, then waits 1 s, about 1.75 s in all.
	/// </summary>
	IEnumerator SupplyToHUD()
	{
		int couinter = 5;

		while (couinter>0) {

			GameObject cObj =  meVFXController.PlayEffects("supply",rewardSupplyIcon.transform.position);
			UIFlyToPos c = cObj.GetComponent<UIFlyToPos>();
			c.FlyToPos(rewardSupplyIcon.transform.position, UIRoot.root.hud.worldHud.supplyImage,3);

			couinter--;
			yield return new WaitForSeconds (0.15f);

		}

		yield return new WaitForSeconds (1f);
		ContinueOut ();
	
	}

	/// <summary>
	/// Passes 50 as the third value to UpdateCurrencyAndUI, matching the gift text, and sets
	/// isExtra50SuppliesGivn. It then hides the gift objects, clears the playing flag, re-enables
	/// the HUD buttons and shows level select.
	/// </summary>
	void ContinueOut(){
		meGameController.UpdateCurrencyAndUI (0,0,50,0);

		meGameController.playerDaya.isExtra50SuppliesGivn = true;

		AnimationPrefeb.SetActive(false);
		giftBoxParticle.SetActive(false);
		supplyiconRoot.SetActive(false);
		isSpecialGiftAnimationPlaying = false;

		UIRoot.root.dailyRewardManager.HUDButtonInteractable (true);
			
		UIRoot.root.levelSelect.Show();
	}
}


/// <summary>
/// One parsed &lt;Data&gt; entry produced by ReadData.
/// </summary>
[System.Serializable]
public class PopUpData
{
	public string Title;
	public string Descriptaion;
}

/// <summary>
/// Title sprite per ID, indexed by the ID argument of the Show... methods; in most of them a null
/// sprite leaves the current title image unchanged.
/// </summary>
[System.Serializable]
public class PopUpTitleImage
{
	public Sprite TitleImage;
}
