/*
 * Runs the cuisine selection screen. Show lays out the HUD, fills card stars and gem unlock costs,
 * and applies the card state. When meLevelController reports a newly unlocking cuisine, Show
 * instead applies a pre-unlock state and starts ShowCardCoroutine, which reveals that card and
 * starts its pointing tutorial. A first-time player, detected from an empty upgrade list for the
 * first cuisine, gets the pointing tutorial with scrolling disabled. Choosing a card runs
 * StartLoading, which sets the current cuisine, loads its geometry and opens level select.
 */
using System.Collections;
using System.Collections.Generic;
using Firebase.RemoteConfig;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UICuisineScreen : UIBaseProperty
{
	/// <summary>
	/// card, cardButtonAnim and cardDetails are indexed by cuisine from 0, while OnCardSelectPlay
	/// and OnSelectedCuisine take card ids starting at 1.
	/// </summary>
	public Cards[] card;
	public Sprite[] introducedSprite;
	public Sprite unlockedSprite;
	public Animator[] cardButtonAnim = new Animator[4];
	public ScrollRect scrolRect;
	private Cards currentCard;
	public UIComingSoon[] moreLevels;
	private bool isGuidingPlayertoCard;
	public CardDetails[] cardDetails;
	public Text totalStars;
	public int cuisineIndex;
	public int difftotalStars;

	public GameObject playcardeffectsSouthern;
	public GameObject playcardeffectsCoastal;
	public GameObject playcardeffectsIndoChina;

	private void OnEnable()
	{
	}

	public override void Show()
	{
		UIRoot.root.hud.worldHud.supplyRoot.SetActive(true);
		UIRoot.root.hud.worldHud.gemRoot.SetActive(true);
		UIRoot.root.hud.worldHud.coinRoot.transform.localPosition = new Vector3(-155f, 0f, 0f);
		UIRoot.root.canvasBG.SetActive(true);
		UIRoot.root.hud.SetHUDGemAdsButton();
		SetInteractableCards(isInteractble: false);
		base.Show();
		UpdateMoreCsuineDetails();
		root.GetComponent<Animator>().SetTrigger("In");
		// A return of 0 means no cuisine is unlocking, so the final card state is applied now.
		// Otherwise the pre-unlock state is applied below and the coroutine finishes it.
		int unlockingCard = meLevelController.instance.isNewCuisineUnlocking();
		if (unlockingCard == 0)
		{
			SetCardDetails();
		}
		SetStarsValue();
		OnEnable();
		// Scrolling stays disabled until a card is chosen in OnCardSelectPlay, and the pointing
		// tutorial starts 0.5 s later.
		bool isUserFirst = isUserCameFirst();
		if (isUserFirst)
		{
			isGuidingPlayertoCard = true;
			scrolRect.enabled = false;
			this.Invoke("StartPointingTutorial", 0.5f);
			meAnalyticsManager.Instance.setScreenEvent(Screens.MainMenu_Tutorial_Started);
		}
		int cardToReveal = meLevelController.instance.isNewCuisineUnlocking();
		// Gem costs are computed for cards 1 onward using the 1-based cuisine number. They are
		// also stored in meLevelController.iCusineUnlockGems, and entry 0 of both is left
		// untouched.
		for(int i = 1; i < cardDetails.Length; i++)
		{
			
			cardDetails[i].unlockGems.text = "" + StarDifferenceValue(i + 1);
			meLevelController.instance.iCusineUnlockGems[i] = StarDifferenceValue(i + 1);

		}
		if (cardToReveal != 0)
		{
			SetCardDetailsBeforeUnlockAnimation();
			StartCoroutine(ShowCardCoroutine(cardToReveal));
			// The analytics level number stops at the first of cuisines 2 to 4 with no completed
			// level. With cuisine 2 at 0 it is cuisine 1's count. With cuisine 2 at 15 and cuisine
			// 3 at 0 it is 60 + 15 = 75. If cuisines 2 to 4 all have levels it stays 0.
			int cusineNo = 0;
			if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
			{

				cusineNo = meGameController.playerDaya.cuisine1MaxCompletedLevel;
			}
			else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
			{

				cusineNo = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
			}
			else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
			{

				cusineNo = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
			}
			int thisCusineNo = cardToReveal + 1;
			meAnalyticsManager.Instance.SetCuisineUnlockedEvent(cusineNo.ToString(), thisCusineNo.ToString(), "");
		}
		UIRoot.root.dailyChallange.RefreshNotificationIcon();
		SetStarsGemsValue();


		// The HUD layout from the top of Show is applied again after the calls above, so these
		// values are the ones left in place.
		UIRoot.root.hud.worldHud.supplyRoot.SetActive(true);
		UIRoot.root.hud.worldHud.gemRoot.SetActive(true);
		UIRoot.root.hud.worldHud.coinRoot.transform.localPosition = new Vector3(-155f, 0f, 0f);
		SetTotalStars();
	}

	void setRawItemDatafromRemote()
	{
		string value = string.Empty;
		if (meAnalyticsManager.Instance.isFirebaseAnalyticsEnabled)
		{
			value = FirebaseRemoteConfig.GetValue("NorthRawItem").StringValue;
			CuisineRawItemDataNew rawItemData = JsonUtility.FromJson<CuisineRawItemDataNew>(value);

			for (int i = 0; i < LevelConfigure.getInstance.northernData.rawItemList.rawItems.Count; i++)
			{
				if (LevelConfigure.getInstance.northernData.rawItemList.rawItems[i].rawItemId.Equals(rawItemData.rawItems[i].rawItemId))
				{
					for (int j = 0; j < LevelConfigure.getInstance.northernData.rawItemList.rawItems[i].levelUpgrade.Length; j++)
					{
						LevelConfigure.getInstance.northernData.rawItemList.rawItems[i].rawItemName = rawItemData.rawItems[i].rawItemName;
					}

				}

			}
		}

	}

	private void SetInteractableCards(bool isInteractble)
	{
		for (int i = 0; i < card.Length; i++)
		{
			card[i].btn.interactable = isInteractble;
		}
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void HideRoot()
	{
		base.HideRoot();
	}

	public void BackButton()
	{
		UIRoot.root.homeScreen.Show();
		Invoke("HideRoot", 0.05f);
	}

	public void OnCardSelectPlay(int cardid)
	{
		// The PlayerPrefs key is set to 1 on the first selection, so the two FTUE analytics events
		// are sent only while the key is still unset.
		if(PlayerPrefs.GetInt("selectCuisine1First") == 0)
		{
			PlayerPrefs.SetInt("selectCuisine1First", 1);
			meAnalyticsManager.Instance.setScreenEvent(Screens.FTUE_Cusine1Select);
			meAnalyticsManager.Instance.setScreenEvent(Screens.Tap_On_Northen_Delight_Tutorial);
		}
		scrolRect.enabled = true;
		UIRoot.root.popups.ActiveLoadingBar(true);
		StartCoroutine(StartLoading(cardid));
	}

	public void OnSelectedCuisine(int cardId)
	{
		// Ids 1 to 4 pick popup text and icon entries 0 to 3 and set cuisineIndex; any other id
		// changes nothing.
		if (cardId == 1)
		{
			cuisineIndex = 1;
			UIRoot.root.popups.unlockCuisinePopup.cuisineName.text = "NORTHERN DELIGHT";
			UIRoot.root.popups.unlockCuisinePopup.content.text = UIRoot.root.popups.unlockCuisinePopup.contentText[0];
			UIRoot.root.popups.unlockCuisinePopup.icon.sprite = UIRoot.root.popups.unlockCuisinePopup.iconCuisine[0];
			UIRoot.root.popups.unlockCuisinePopup.Show();
		}
		if (cardId == 2)
		{
			cuisineIndex = 2;
			UIRoot.root.popups.unlockCuisinePopup.cuisineName.text = "SOUTHERN DELIGHT";
			UIRoot.root.popups.unlockCuisinePopup.content.text = UIRoot.root.popups.unlockCuisinePopup.contentText[1];
			UIRoot.root.popups.unlockCuisinePopup.icon.sprite = UIRoot.root.popups.unlockCuisinePopup.iconCuisine[1];
			UIRoot.root.popups.unlockCuisinePopup.Show();
		}
		if (cardId == 3)
		{
			cuisineIndex = 3;
			UIRoot.root.popups.unlockCuisinePopup.cuisineName.text = "COASTAL DELIGHT";
			UIRoot.root.popups.unlockCuisinePopup.content.text = UIRoot.root.popups.unlockCuisinePopup.contentText[2];
			UIRoot.root.popups.unlockCuisinePopup.icon.sprite = UIRoot.root.popups.unlockCuisinePopup.iconCuisine[2];
			UIRoot.root.popups.unlockCuisinePopup.Show();
		}
		if (cardId == 4)
		{
			cuisineIndex = 4;
			UIRoot.root.popups.unlockCuisinePopup.cuisineName.text = "INDOCHINESE DELIGHT";
			UIRoot.root.popups.unlockCuisinePopup.content.text = UIRoot.root.popups.unlockCuisinePopup.contentText[3];
			UIRoot.root.popups.unlockCuisinePopup.icon.sprite = UIRoot.root.popups.unlockCuisinePopup.iconCuisine[3];
			UIRoot.root.popups.unlockCuisinePopup.Show();
		}
	}

	private void SetStarsGemsValue()
	{
		for (int i = 0; i < cardDetails.Length; i++)
		{
			// Assumes iCurrentStars and iCusineMaxStars hold at least cardDetails.Length entries.
			// unlockStars shows the raw unlock threshold.
			cardDetails[i].mxStars.text = meGameController.playerDaya.iCurrentStars[i] + "/" + meLevelController.instance.iCusineMaxStars[i];
			cardDetails[i].unlockStars.text = meLevelController.instance.iCusineUnlockLevels[i].ToString();
		}

	}

	public void SetTotalStars()
	{
		int starCount = 0;
		List<int> iCurrentStars = meGameController.playerDaya.iCurrentStars;
		foreach (int cuisineStars in iCurrentStars)
		{
			starCount += cuisineStars;
		}
		totalStars.text = starCount.ToString();
	}

	private IEnumerator StartLoading(int cardID)
	{
		// After a 0.5 s wait the card id is cast straight to EnumCusine, so button ids must match
		// the enum values. cardButtonAnim is read at id - 1.
		yield return new WaitForSeconds(0.5f);
		meGameController.CurrentCusine = (EnumCusine)cardID;
		Debug.Log("==> " + meGameController.CurrentCusine);
		LoadCusineGeomatry();
		root.GetComponent<Animator>().SetTrigger("Out");
		// The transition to level select always runs for cuisines other than Northern. For
		// Northern it runs only once the play-button tutorial is finished, and the story check
		// runs either way.
		bool isInFTUE = true;
		cardButtonAnim[cardID - 1].SetTrigger("tapButton");
		if (meGameController.CurrentCusine == EnumCusine.Northen)
		{
			isInFTUE = UIRoot.root.tutorial.isPlayButtonTutorialFinished();
		}
		if (isInFTUE)
		{
			Invoke("TransitionToStats", 0.5f);
		}
		UIProgressiveStoryController.instance.CheckForPStory(PStoryType.CusineStart);
	}

	private void LoadCusineGeomatry()
	{
		meGameController.controller.LoadCusineGeomatry();
	}

	private void TransitionToStats()
	{
		UIRoot.root.levelSelect.Show();
	}

	private void UpdateMoreCsuineDetails()
	{
		int totalStars = meGameController.controller.getTotalStars();
		for (int i = 0; i < moreLevels.Length; i++)
		{
			moreLevels[i].SetCuisineUnlocksInfo(totalStars);
		}
	}

	/// <summary>
	/// Introduced cuisines get their introduced sprite, an enabled button, a hidden lock and
	/// isLocked cleared on the card held by UIRoot.root.cuisineScreen. The others are switched off
	/// through EnableCard(false).
	/// </summary>
	public void SetCardDetails()
	{
		for (int i = 0; i < card.Length; i++)
		{
			if (meLevelController.instance.isCuisineAlreadyIntrduced(i))
			{
				card[i].StarsRoot.SetActive(true);
				card[i].btn.gameObject.GetComponent<Image>().sprite = introducedSprite[i];
				card[i].btnImage.sprite = introducedSprite[i];
				card[i].EnableCard(true);
				card[i].lockObject.SetActive(false);
				UIRoot.root.cuisineScreen.card[i].isLocked = false;
			}
			else
			{
				card[i].StarsRoot.SetActive(false);
				card[i].EnableCard(false);
			}
		}
	}

	private void SetStarsValue()
	{
		for (int i = 0; i < card.Length; i++)
		{
			card[i].txStars.text = meGameController.playerDaya.iCurrentStars[i] + "/" + meLevelController.instance.iCusineMaxStars[i];
		}
	}

	public bool isUserCameFirst()
	{
		// A missing or empty upgrade list for cuisine 0 counts as a player who has not played yet.
		if (meGameController.playerDaya.CuisinData[0].itemsUpgrade == null || meGameController.playerDaya.CuisinData[0].itemsUpgrade.Length == 0)
			return true;
		else
			return false;
		
	}

	public void StartPointingTutorial()
	{
		TutorialController.Instance.StartUITutorial(11);
	}

	/// <summary>
	/// Closes the daily challenges panel if it is open. For index 1, 2 or 3 it then shows that
	/// card's effect, hides its lock, swaps in its introduced sprite, disables scrolling and starts
	/// UI tutorial 12, 14 or 15.
	/// </summary>
	public void StartPointingTutorial(int index)
	{
		if (UIRoot.root.dailyChallenges.root.activeSelf)
		{
			UIRoot.root.dailyChallenges.OnClose();
		}
		if(index == 1)
		{
			playcardeffectsSouthern.SetActive(true);
			UIRoot.root.cuisineScreen.card[1].lockObject.SetActive(false);
			UIRoot.root.cuisineScreen.card[1].isLocked = false;
			UIRoot.root.cuisineScreen.card[1].btnImage.sprite = UIRoot.root.cuisineScreen.introducedSprite[1];
			scrolRect.enabled = false;
			TutorialController.Instance.StartUITutorial(12);
		}
		else if (index == 2)
		{
			playcardeffectsCoastal.SetActive(true);
			UIRoot.root.cuisineScreen.card[2].lockObject.SetActive(false);
			UIRoot.root.cuisineScreen.card[1].isLocked = false;
			UIRoot.root.cuisineScreen.card[2].btnImage.sprite = UIRoot.root.cuisineScreen.introducedSprite[2];
			scrolRect.enabled = false;
			TutorialController.Instance.StartUITutorial(14);

		}
		else if (index == 3)
		{
			playcardeffectsIndoChina.SetActive(true);
			UIRoot.root.cuisineScreen.card[3].lockObject.SetActive(false);
			UIRoot.root.cuisineScreen.card[1].isLocked = false;
			UIRoot.root.cuisineScreen.card[3].btnImage.sprite = UIRoot.root.cuisineScreen.introducedSprite[3];
			scrolRect.enabled = false;
			TutorialController.Instance.StartUITutorial(15);

		}
	}

	/// <summary>
	/// Works like SetCardDetails, except that introduced cards keep non-interactable buttons and
	/// cuisines not yet introduced are marked isLocked. As a result no card button is interactable
	/// while the reveal runs.
	/// </summary>
	public void SetCardDetailsBeforeUnlockAnimation()
	{
		for (int i = 0; i < card.Length; i++)
		{
			if (meLevelController.instance.isCuisineAlreadyIntrduced(i))
			{
				card[i].StarsRoot.SetActive(true);
				card[i].btn.gameObject.GetComponent<Image>().sprite = introducedSprite[i];
				card[i].btnImage.sprite = introducedSprite[i];
				card[i].btn.interactable = false;
				card[i].lockObject.SetActive(false);
				UIRoot.root.cuisineScreen.card[i].isLocked = false;
			}
			else
			{
				card[i].StarsRoot.SetActive(false);
				card[i].EnableCard(false);
				UIRoot.root.cuisineScreen.card[i].isLocked = true;
			}
		}
	}

	public IEnumerator ShowCardCoroutine(int index)
	{
		// For card 3 only, the content moves left 3 units per step, each step waiting at least
		// 0.01 s, until x is at or below -130. It then snaps to exactly -130 with y reset to 0.
		// From x = 0 this takes 44 steps ending at -132 before the snap.
		if (index == 3)
		{
			Vector3 positionStore = scrolRect.content.localPosition;
			positionStore.x = -130f;
			while (scrolRect.content.localPosition.x > positionStore.x)
			{
				scrolRect.content.localPosition -= new Vector3(3f, 0f, 0f);
				yield return new WaitForSeconds(0.01f);
			}
			scrolRect.content.localPosition = new Vector3(positionStore.x, 0f, 0f);
		}
		// The reveal disables every button, shows the lock through PlayUnlockingAnimation and
		// hides the Spine unlock graphic. It then starts this card's pointing tutorial and
		// reapplies SetCardDetails for the final state.
		SetInteractableCards(isInteractble: false);
		unlockedSprite = introducedSprite[index];
		yield return new WaitForSeconds(0.05f);
		currentCard = card[index];
		PlayUnlockingAnimation(card[index]);
		yield return new WaitForSeconds(0.05f);
		card[index].unlockGraphics.gameObject.SetActive(false);
		card[index].btn.interactable = true;
		isGuidingPlayertoCard = true;
		this.StartPointingTutorial(index);
		SetCardDetails();
		card[index].btn.interactable = true;
	}

	private void PlayUnlockingAnimation(Cards card)
	{
			card.anim.enabled = false;
			card.lockObject.SetActive(true);
			UIRoot.root.cuisineScreen.card[1].isLocked = true;
	}

	/// <summary>
	/// Returns a cuisine's gem unlock price from the stars still missing: its threshold minus the
	/// sum of all current stars, floored at 0 and also stored in difftotalStars. The gap picks a
	/// multiplier: 0 when nothing is missing, 1 for 1–24, 2 for 25–49, then one step per 50 stars
	/// up to 11 at 450 and above. Example: cuisine 2 with threshold 60 and 20 stars has a gap of
	/// 40, multiplier 2, giving 2 × (15 − 2) × 2 = 52 gems.
	/// </summary>
	public int StarDifferenceValue(int cuisineIndex)
	{
		int difGems = 0;
		int userCurrentStar = 0;
		foreach (int currentStars in meGameController.playerDaya.iCurrentStars)
		{
			userCurrentStar += currentStars;
		}
		difftotalStars = meLevelController.instance.iCusineUnlockLevels[cuisineIndex - 1] - userCurrentStar;
		if (difftotalStars < 0)
		{
			difftotalStars = 0;
		}
		int multiplier = 0;
		if (difftotalStars >= 1 && difftotalStars <= 24)
		{
			multiplier = 1;
		}
		else if (difftotalStars >= 25 && difftotalStars <= 49)
		{
			multiplier = 2;
		}
		else if (difftotalStars >= 50 && difftotalStars <= 99)
		{
			multiplier = 3;
		}
		else if (difftotalStars >= 100 && difftotalStars <= 149)
		{
			multiplier = 4;
		}
		else if (difftotalStars >= 150 && difftotalStars <= 199)
		{
			multiplier = 5;
		}
		else if (difftotalStars >= 200 && difftotalStars <= 249)
		{
			multiplier = 6;
		}
		else if (difftotalStars >= 250 && difftotalStars <= 299)
		{
			multiplier = 7;
		}
		else if (difftotalStars >= 300 && difftotalStars <= 349)
		{
			multiplier = 8;
		}
		else if (difftotalStars >= 350 && difftotalStars <= 399)
		{
			multiplier = 9;
		}
		else if (difftotalStars >= 400 && difftotalStars <= 449)
		{
			multiplier = 10;
		}
		else if (difftotalStars >= 450)
		{
			multiplier = 11;
		}
		difGems = multiplier * (15 - cuisineIndex) * cuisineIndex;
		return difGems;
	}
}
#region DataClasses

[System.Serializable]
public class Cards
{
	public Text txStars;

	public Button btn;

	public Animator anim;

	public bool isUnlocked;

	public Image btnImage;

	public Spine.Unity.SkeletonGraphic unlockGraphics;

	public GameObject StarsRoot;

	public GameObject lockObject;

	public bool isLocked;

	public Text unlockGemsCostTxt;

	/// <summary>
	/// Keeps isUnlocked, button interactivity and the stars display in step.
	/// </summary>
	public void EnableCard(bool isActive)
	{
		this.isUnlocked = isActive;
		btn.interactable = isActive;
		StarsRoot.SetActive(isActive);
	}

	public void EnableCardBtn(bool isactive)
	{
		btn.interactable = false;
	}

}

[System.Serializable]
public class CardDetails
{
	public Text mxStars;
	public Text unlockStars;
	public Text unlockGems;
}

#endregion
