/*
 * Runs the level-select screen for the current cuisine. It collects the level cards from the day
 * pages, fills each card from saved progress (number, stars, ring image), and animates the unlock
 * of the next playable level. A ScrollSnapRect handles paging between days; the arrow handlers,
 * SetPagePosition and CheckButtonState keep the page, the highlighted dot and the arrow buttons in
 * step. Show and ShowRoot call OnActiveTransition, which calls Init: Init syncs the current level
 * to the highest successfully played level, relabels every card and positions the page 0.2 s
 * later. Each day holds twelve levels, so level progress n maps to page n / 12.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class UILevelSelect : UIBaseProperty
{

	/// <summary>
	/// Serializable so its fields are edited in the inspector.
	/// </summary>
	[System.Serializable]
	public class UILevel
	{

		public string name;
		public int starsEarned;
		public int levelNumber;
	}
	/// <summary>
	/// One dot per day page; EnableDots colours the dot whose index matches the page.
	/// </summary>
	public Image[] dotsHeighlight;
	public GameObject panel;
	

	public Sprite[] cardImageSprite;
	/// <summary>
	/// One object per day page, each with twelve level-card children; SetLevelCards reads them in
	/// order, so list position equals level order.
	/// </summary>
	public GameObject[] dayObjs;

	public RuntimeAnimatorController starsAnimator;

	/// <summary>
	/// The shine and the ring are moved over the card being unlocked by ActivateNext.
	/// </summary>
	public GameObject levelUnloackShine;
	public GameObject levelUnloackRing;
	int dayIndex;

	public GameObject challengeLevels;

	private int totalDays = 5;
	private int totalLevelsInDays = 12;

	private int lastLevelCompleted;

	/// <summary>
	/// One-based day number; LevelInfoUpdate derives it from the page index plus one, and
	/// OnLevelSelect copies it into CuisineInfo.day.
	/// </summary>
	private int currentDaysSelected = 1;
	[HideInInspector]
	public int CurrentDaysSelected
	{
		set
		{
			currentDaysSelected = value;
			LevelInfoUpdate();
		}
	}

	public ScrollSnapRect rectSnap;
	public Button leftButton;
	public Button rightButton;
	public Button market;
	public Button home;
	public Text daysLebelDisplay;
	public Text cuisineLebelDisplay;

	/// <summary>
	/// When the shown cuisine differs from this one, globalPageIndex resets to page 0; only
	/// ShowRoot updates it.
	/// </summary>
	private EnumCusine lastCuisine;
	
	public int LastLevelCompleted
	{
		get{
			return lastLevelCompleted;
		}
		set{
			lastLevelCompleted = value;
		}
	}
	#region "Base class properties"
	/// <summary>
	/// Restores the scroll page to globalPageIndex, so reopening shows the last day the player
	/// paged to with the arrows.
	/// </summary>
	public new void Hide()
	{
		UIRoot.root.hand.Disablehand();
		HideHoliEventButton();
		base.Hide();
		rectSnap.SetPageToPos(globalPageIndex);
	}
	public new void HideRoot()
	{
		UIRoot.root.hand.Disablehand();
		HideHoliEventButton();
		base.HideRoot();
		rectSnap.SetPageToPos(globalPageIndex);
	}
	#endregion

	/// <summary>
	/// The ScrollSnapRect must be fetched and started before any page call, and the card list must
	/// exist before Init fills it.
	/// </summary>
	void Start()
	{
		rectSnap = panel.GetComponent<ScrollSnapRect>();

		rectSnap.OnStart();

		SetLevelCards();

		DeactivateRest(getCurrentDay());
		dayIndex = getCurrentDay();
		EnableDots(globalPageIndex);

	}
	/// <summary>
	/// Takes the first twelve children of each day object in order, so day object 1, child 0
	/// becomes list entry 12, which SetLevels numbers level 13.
	/// </summary>
	public void SetLevelCards()
	{
		levelCards = new List<UILevelCard>();
		for (int d = 0; d < dayObjs.Length; d++)
		{
			for (int i = 0; i < 12; i++)
			{
				GameObject newCard = dayObjs[d].transform.GetChild(i).gameObject;
				levelCards.Add(newCard.GetComponent<UILevelCard>());
			}
		}
	}

	/// <summary>
	/// Set by the back and market buttons to ignore card taps until OnActiveTransition clears it.
	/// </summary>
	private	bool onPressingBack;
	/// <summary>
	/// Page last reached with the arrow buttons; Hide and HideRoot scroll back to it, and showing a
	/// different cuisine resets it to 0.
	/// </summary>
	private	int globalPageIndex;
	public void OnLevelSelect(UILevelCard obj)
	{
		if(onPressingBack)
			return;
		// Stores the day of the shown page before the card loads its level.
		meGameController.CuisineInfo.day = currentDaysSelected;
		obj.LoadLevel();
		Invoke("TransitPreLevelSelect", 0.05f);
		UIRoot.root.hand.Disablehand();
		meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource,meAudioController.Instance.uiButtonTap,false);
		// Selecting level 3 with fewer than four levels played is reported as the tutorial
		// selection screen.
		if(meGameController.CuisineInfo.currentLevel == 3 && meGameController.CuisineInfo.totalLevelPlayed<4)
		{
			Debug.Log("Analytic :: Screens.Tutorial_level3_Select");
			meAnalyticsManager.Instance.setScreenEvent(Screens.Tutorial_level3_Select);
        }


		// When the remote flag is on, the pre-level screen shows the level controller's gem cost
		// for the no-video power-up.
		if (meRemoteDataController.instance.isRemotePowerUpOnNoVideoEnabled)
		{
			Debug.LogError("Power UP @@@@@ cost is changed...");
			UIRoot.root.preLevelSelect.textPowerUpOnNoVideoGemCost.text = meLevelController.instance.powerupForNoVideoCost.ToString();
		}
		else
		{
			Debug.LogError("Power UP @@@@@ cost is not changed...");
		}

	}

	/// <summary>
	/// Loads a level directly: records day and level, configures it, resets the star scores and
	/// raises the level-load event, then opens the pre-level screen after 0.5 s.
	/// </summary>
	public void LoadLevel(int day, int level)
	{
		meGameController.CuisineInfo.day = day;
		meGameController.CuisineInfo.currentLevel = level;

		LevelConfigure.getInstance.LoadLevel(level);


		MeCoinCounter.InitiateStarScores();

		Events.onLevelLoad();

		Invoke("TransitPreLevelSelect", 0.5f);

	}
	void TransitPreLevelSelect()
	{
		UIRoot.root.preLevelSelect.ShowScreen();
		meCustomerGenerator.CGenerator.CheckForUrgentCustomer = false;
	}
	/// <summary>
	/// Returns to the cuisine screen and rebuilds the navigation stack as home, then cuisine.
	/// </summary>
	public void OnClose()
	{
		meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiPopupOut, false);
		UIRoot.root.cuisineScreen.Show();
		UIRoot.root.ClearNavigations();
		UIRoot.root.AddNavigations(UIRoot.root.homeScreen.gameObject);
		UIRoot.root.AddNavigations(UIRoot.root.cuisineScreen.gameObject);
	}

	/// <summary>
	/// Card taps stay blocked during the 0.05 s before Hide runs; the cuisine card effects are
	/// switched off.
	/// </summary>
	public void OnBackButton()
	{
		onPressingBack = true;
		meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiPopupOut, false);
		Invoke("Hide", 0.05f);
		UIRoot.root.hand.Disablehand();
		Debug.Log("On Level Selection back button");
		UIRoot.root.cuisineScreen.playcardeffectsSouthern.SetActive(false);
		UIRoot.root.cuisineScreen.playcardeffectsCoastal.SetActive(false);
    	UIRoot.root.cuisineScreen.playcardeffectsIndoChina.SetActive(false);

		Debug.Log("sssssssssssssssssssssssssssssssssssss");
		

	}

	/// <summary>
	/// Blocks card taps while the market is open and sets up the HUD, moving the coin counter to x
	/// = -155.
	/// </summary>
	public void OnMarket()
	{
		onPressingBack = true;
		UIRoot.root.OpenMarket();
		UIRoot.root.hud.worldHud.supplyRoot.SetActive(true);
		UIRoot.root.hud.worldHud.gemRoot.SetActive(true);
		UIRoot.root.hud.worldHud.coinRoot.transform.localPosition = new Vector3(-155f, 0f, 0f);
	}

	#region "Show and Hide properties"

    /// <summary>
    /// With fewer than 10 supplies, and with neither the extra supplies given nor unlimited life
    /// bought, the special-reward popup shows instead of the screen.
    /// </summary>
    public override void Show()
    {

		Debug.Log("show level screen......");
		UIRoot.root.canvasBG.SetActive(true);

		if (meGameController.playerDaya._supplies < 10 && !meGameController.playerDaya.isExtra50SuppliesGivn && !meGameController.playerDaya.isUnlimitedLifePurchased)
		{
			UIRoot.root.popups.infopopup.ShowSpecialReward();
        }
		else
		{
			if (lastCuisine != meGameController.CurrentCusine)
			{
				globalPageIndex = 0;
			}
			base.Show();




			animatorRoot.GetComponent<Animator>().SetTrigger("In");



			// Halts any running page lerp before OnActiveTransition sets the page again.
			rectSnap.stopLearp();

			OnActiveTransition();

			UIRoot.root.dailyChallange.ShowDailyButton();

			CuisineStarCollect();
			UIRoot.root.hud.SetHUDGemAdsButton();
			UIRoot.root.dailyChallange.RefreshNotificationIcon();

			Debug.Log("show level select button...");
			UIRoot.root.hud.worldHud.supplyRoot.SetActive(true);
			UIRoot.root.hud.worldHud.gemRoot.SetActive(true);
			UIRoot.root.hud.worldHud.coinRoot.transform.localPosition = new Vector3(-155f, 0f, 0f);

		}
	}
    /// <summary>
    /// Snaps to the progress page at once and re-enables card taps; Init also schedules
    /// SetPagePosition, which sets the page again 0.2 s later.
    /// </summary>
    public void  OnActiveTransition()
	{

		int day = getCurrentDay();

		Init();

		CheckButtonState(day);
		rectSnap.SetPageToPos(day);

		onPressingBack = false;


		DeactivateRest(day);
		ShowHoliEventButton();
		ShowPowerUpSelectionTut();
	}
    /// <summary>
    /// Same flow as Show, but the supply popup check ignores unlimited life and the shown cuisine
    /// is remembered in lastCuisine.
    /// </summary>
    public override void ShowRoot()
    {
		
		Debug.Log("___ show root level screen ___");
		UIRoot.root.canvasBG.SetActive(true);

		if (meGameController.playerDaya._supplies < 10 && !meGameController.playerDaya.isExtra50SuppliesGivn)
			UIRoot.root.popups.infopopup.ShowSpecialReward();
		else
		{
			if (lastCuisine != meGameController.CurrentCusine)
			{
				globalPageIndex = 0;
				lastCuisine = meGameController.CurrentCusine;
			}
			base.ShowRoot();

			animatorRoot.GetComponent<Animator>().SetTrigger("In");

			rectSnap.stopLearp();

			OnActiveTransition();
			
			UIRoot.root.dailyChallange.ShowDailyButton();
		
		}
	}

	/// <summary>
	/// Activates the root directly rather than through the base Show, plays the popup-in sound and
	/// runs the "In" animation.
	/// </summary>
	public void ShowRootReverse()
	{

		root.SetActive(true);
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupIn, false);
		animatorRoot.GetComponent<Animator>().SetTrigger("In");

		rectSnap.stopLearp();

		OnActiveTransition();
	}

	public void HideHoliEventButton()
	{
		UIRoot.root.holiEventButton.SetActive(false);
		UIRoot.root.holiHungamaVfx.SetActive(false);
	}
	/// <summary>
	/// Shows the event button only while its flag is set; the effect object is only ever switched
	/// off here.
	/// </summary>
	public void ShowHoliEventButton()
	{
		if(UIRoot.root.holiLevelSelect.isHoliButtonActive)
		{
			UIRoot.root.holiEventButton.SetActive(true);
		}
		else
		{
			UIRoot.root.holiEventButton.SetActive(false);
			UIRoot.root.holiHungamaVfx.SetActive(false);
		}
	}
	
	/// <summary>
	/// Like ShowRootReverse, but runs the "OutAlt" animation and leaves any page lerp running.
	/// </summary>
	public void ShowRootReverseOut()
	{

		root.SetActive(true);
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupIn, false);
		animatorRoot.GetComponent<Animator>().SetTrigger("OutAlt");

		OnActiveTransition();
	}



    #endregion
    public void ReportGpgPop()
	{
	}
	#region "Handling Operation"

	/// <summary>
	/// The order matters: SetLevels reads CuisineInfo.currentLevel to pick the card to unlock, so
	/// ActivateNextLevelToPlay must set it first.
	/// </summary>
	public void Init()
	{
		ActivateNextLevelToPlay();
		SetLevels();
		Invoke("SetPagePosition", 0.2f);
		cuisineLebelDisplay.text = meGameController.controller.GetCuisineName();
	}

	/// <summary>
	/// Returns a zero-based page. When the final level is done (96 for Coastal and IndoChinese, 60
	/// otherwise) it returns the last page, 7 or 4, because 96 / 12 = 8 and 60 / 12 = 5 would be
	/// past the last page.
	/// </summary>
	public	int getCurrentDay()
	{
		if (meGameController.CurrentCusine == EnumCusine.Coastal|| meGameController.CurrentCusine == EnumCusine.IndoChiense)
		{
			if (meGameController.controller.iMaxLevelSuccessPlayed() == 96)
			{
				return 7;
			}
			else
			{
				return GetDaysNumber;
			}
		}
		else
		{
			if (meGameController.controller.iMaxLevelSuccessPlayed() == 60)
			{

				return 4;
			}
			else
			{
				return GetDaysNumber;
			}
		}
	}

	/// <summary>
	/// Integer division maps progress to a page, e.g. currentLevel 24 gives page 2, which holds
	/// levels 25 to 36. As a side effect it copies the level into LastLevelCompleted.
	/// </summary>
	private int GetDaysNumber
	{
		get
		{
			return (LastLevelCompleted = meGameController.CuisineInfo.currentLevel) / 12;
		}
	}

	/// <summary>
	/// Index of the last page, not a count: 7 means eight pages (96 levels) and 4 means five pages
	/// (60 levels).
	/// </summary>
	public int MaxDays
	{
		get {
			
			if (meGameController.CurrentCusine == EnumCusine.Coastal || meGameController.CurrentCusine == EnumCusine.IndoChiense)
			{
				return 7;
			}
			else {
				return 4;
			}
		}
	}

	/// <summary>
	/// True when the highest successful level is a multiple of 12, meaning a day was just
	/// completed; it is also true at 0.
	/// </summary>
	private bool isLastDayJustFinished()
	{
		return meGameController.controller.iMaxLevelSuccessPlayed() % 12 == 0 ? true : false;
	}
	
	/// <summary>
	/// After a day is finished, the page lerps to the new day 0.4 s later as feedback; otherwise it
	/// snaps straight there.
	/// </summary>
	private void SetPagePosition()
	{
		int day = getCurrentDay();

		ActivateDayObject(day);
		EnableDots(day);
		Debug.Log("DD " + day);
		if (isLastDayJustFinished())
		{
			Invoke("StarFeedbackOnLevel", 0.4f);
		}
		else
		{
			rectSnap.SetPageToPos(day);
		}

		CheckButtonState(day);
	}

	private void StarFeedbackOnLevel()
	{
		rectSnap.LerpPageToPos(getCurrentDay());
	}

	/// <summary>
	/// Highlights the dot at dotIndex and dims the rest; an index outside the array leaves all dots
	/// dim.
	/// </summary>
	public void EnableDots(int dotIndex)
	{
		for(int i=0;i< dotsHeighlight.Length;i++)
		{
			if(i == dotIndex)
				dotsHeighlight[i].color = new Color32(251,233,77,255);
			else
				dotsHeighlight[i].color = new Color32(96, 94, 48, 255);

		}
    }

	/// <summary>
	/// The challenge-levels object appears only for IndoChinese from page 5 on. The dot highlight
	/// follows globalPageIndex, not dayIndex.
	/// </summary>
	public void ActivateDayObject(int dayIndex)
	{
		if(meGameController.CurrentCusine == EnumCusine.IndoChiense && dayIndex >= 5){
			challengeLevels.SetActive(true);
		}else{
			challengeLevels.SetActive(false);
		}
		dayObjs[dayIndex].SetActive(true);
		DeactivateRest(dayIndex);
		EnableDots(globalPageIndex);

    }

	/// <summary>
	/// activeIndex is not read. The method turns off every cuisine card effect, and for Northern
	/// hides day objects 5 to 7, since Northern uses pages 0 to 4.
	/// </summary>
	public void DeactivateRest(int activeIndex)
	{
		UIRoot.root.cuisineScreen.playcardeffectsSouthern.SetActive(false);
		UIRoot.root.cuisineScreen.playcardeffectsCoastal.SetActive(false);
    	UIRoot.root.cuisineScreen.playcardeffectsIndoChina.SetActive(false);

		if (meGameController.CurrentCusine == EnumCusine.Northen)
		{
			dayObjs[5].SetActive(false);
			dayObjs[6].SetActive(false);
			dayObjs[7].SetActive(false);


		}


	}
	/// <summary>
	/// Run 0.8 s after an arrow press, so it acts on the page the scroll has reached.
	/// </summary>
	public void DeactivateOnReach()
	{
		DeactivateRest(rectSnap._CurrentPage);
    }
	/// <summary>
	/// Numbers the cards 1, 2, … in list order with two-digit labels such as "07", then applies
	/// each card's saved state.
	/// </summary>
	private void SetLevels()
	{
		int levelNumber = 1;
		foreach (UILevelCard card in levelCards)
		{
			card.currentLevel = levelNumber;
			card.levelText.text = levelNumber.ToString("00");
			levelNumber++;
			UpdateLevels(card);
		}
    }

	private void ActivateNextLevelToPlay()
	{
		
		int currentLevel = meGameController.controller.iMaxLevelSuccessPlayed();

		meGameController.CuisineInfo.currentLevel = currentLevel;
	}


	/// <summary>
	/// Moves forward only while below MaxDays and records the target in globalPageIndex; on the
	/// last page the day stays the same and only the buttons and dots refresh.
	/// </summary>
	public void OnNextButton()
	{

		int day = rectSnap._CurrentPage;
		UIRoot.root.hand.Disablehand();
		meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource,meAudioController.Instance.uiButtonTap,false);
		LevelInfoUpdate();
		if (day < MaxDays)
		{
			day++;
			globalPageIndex = day;
			ActivateDayObject(day);
			Invoke("DeactivateOnReach",0.8f);
		}

		CheckButtonState(day);
		EnableDots(day);
		DeactivateRest(day);
	}
	/// <summary>
	/// Moves back only while above page 0.
	/// </summary>
	public void OnPreviousButton()
	{
		int day = rectSnap._CurrentPage;
		UIRoot.root.hand.Disablehand();
		meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource,meAudioController.Instance.uiButtonTap,false);
		LevelInfoUpdate();
		if (day > 0)
		{
			day--;
			globalPageIndex = day;
			ActivateDayObject(day);
			Invoke("DeactivateOnReach", 0.8f);
		}
		CheckButtonState(day);
		EnableDots(day);
	}

	/// <summary>
	/// The left arrow is disabled on page 0 and the right arrow on MaxDays, e.g. page 4 for
	/// Northern; pages in between enable both.
	/// </summary>
	public void CheckButtonState(int tDayIndex)
	{
		if (tDayIndex == 0)
		{
			leftButton.interactable = false;
			rightButton.interactable = true;
		}
		else if (tDayIndex == MaxDays)
		{
			leftButton.interactable = true;
			rightButton.interactable = false;
		}
		else
		{
			leftButton.interactable = true;
			rightButton.interactable = true;
		}
	}

	/// <summary>
	/// Page index 0 displays "DAY 1".
	/// </summary>
	public void LevelInfoUpdate()
	{
		currentDaysSelected = rectSnap._CurrentPage + 1;
		daysLebelDisplay.text = "DAY " + (currentDaysSelected);
    }
	#endregion

	/// <summary>
	/// Set when a just-completed level's stars animate, so the next card's unlock waits 2 s instead
	/// of 0.4 s; ActivateNext clears it.
	/// </summary>
	bool isNewLevel = false;
	private List<UILevelCard> levelCards;
	/// <summary>
	/// The saved levels list is indexed by level - 1. Stars animate only for the last saved level
	/// while its isNewLevel flag is set, and the flag is then cleared so the animation plays once.
	/// Levels with no record get sprite 3 and no stars. The card at currentLevel + 1 is reset and
	/// unlocked, e.g. currentLevel 7 unlocks card 8.
	/// </summary>
	private void UpdateLevels(UILevelCard card)
	{

		card.ChangeImage(cardImageSprite[0]);
		if (meGameController.CuisineInfo.levels != null && meGameController.CuisineInfo.levels.Count >= card.currentLevel)
		{
			if(meGameController.CuisineInfo.levels[card.currentLevel - 1].isNewLevel && meGameController.CuisineInfo.levels.Count == card.currentLevel)
			{
				isNewLevel = true;
				card.SetStarsAnimation(meGameController.CuisineInfo.levels[card.currentLevel - 1].levelStars);
				meGameController.CuisineInfo.levels[card.currentLevel - 1].isNewLevel = false;
			}
			else
			{
				card.SetStars(meGameController.CuisineInfo.levels[card.currentLevel - 1].levelStars);
			}
			UpdateLevelRing(card, meGameController.CuisineInfo.levels[card.currentLevel - 1].isLevelObjCompleted, meGameController.CuisineInfo.levels[card.currentLevel - 1].levelStars);
		}
		else
		{
			
			card.ChangeImage(cardImageSprite[3]);
			card.SetStars(0);
		}

		if (card.currentLevel == meGameController.CuisineInfo.currentLevel + 1)
		{
			card.ResetStars();
			card.ChangeImage(cardImageSprite[3]);
			if (isNewLevel)
			{
				StartCoroutine(ActivateNext(card, 2f));
				
			}
			else
			{
				
				StartCoroutine(ActivateNext(card, 0.4f));

			}

		}
	}
	/// <summary>
	/// Compares the highest level played, not the highest passed, against 60 or 96; any other
	/// cuisine counts as unfinished.
	/// </summary>
	private bool isCurrentCuisineFinished()
	{
		int currentLevelCompleted  = meGameController.controller.iMaxLevelPlayed();

		switch (meGameController.CurrentCusine)
		{
			case EnumCusine.Northen:
				if(currentLevelCompleted == 60)
				{
					return true;
				}
				else {
					return false;
				}
				
			case EnumCusine.Southern:
				if (currentLevelCompleted == 60)
				{
					return true;
				}
				else {
					return false;
				}
				
			case EnumCusine.Coastal:
				if (currentLevelCompleted == 96)
				{
					return true;
				}
				else {
					return false;
				}
				
			case EnumCusine.IndoChiense:
				if (currentLevelCompleted == 96)
				{
                    return true;
				}
				else {
					return false;
				}

			default:
				return false;
		}
	}

	/// <summary>
	/// Places the shine at the card's x and y with z -34 and the ring 5 units above the card. After
	/// the delay it plays the flash sound and makes the card playable. The shine shows for 0.3 s,
	/// and not at all once the cuisine is finished. On Northern level 3 the tutorial hand points at
	/// the card, but only while the screen is active.
	/// </summary>
	IEnumerator ActivateNext(UILevelCard card, float time)
	{
		isNewLevel = false;
		levelUnloackShine.transform.localPosition = new Vector3(card.transform.localPosition.x, card.transform.localPosition.y, -34f);
		levelUnloackRing.transform.localPosition = card.transform.localPosition + new Vector3(0, 5, 0);

		yield return new WaitForSeconds(time);
		meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource,meAudioController.Instance.uiLevelFlash,false);
		if (!isCurrentCuisineFinished())
		{
			levelUnloackShine.SetActive(true);
		}
		else
		{
			levelUnloackShine.SetActive(false);
		}

		card.ChangeImage(cardImageSprite[0]);
		card.ChangeCardStatus(true);

		yield return new WaitForSeconds(0.3f);
		levelUnloackShine.SetActive(false);
	

		if (card.currentLevel == 3 && meGameController.CurrentCusine == EnumCusine.Northen && root.activeSelf)
		{
			UIRoot.root.hand.SetHandObject(card.gameObject);
        }
		if(card.currentLevel == 3)
			ReportGpgPop();
	}

	/// <summary>
	/// Sprite 2 marks three stars with the objective met, sprite 1 three stars alone, and sprite 0
	/// anything else.
	/// </summary>
	private void UpdateLevelRing(UILevelCard card, bool objectiveCompleted, int levelStars)
	{
		if (objectiveCompleted && levelStars == 3)
		{
			card.ChangeImage(cardImageSprite[2]);
		}
		else if(levelStars == 3)
		{
			card.ChangeImage(cardImageSprite[1]);
		}
		else
		{
			card.ChangeImage(cardImageSprite[0]);
		}
		
	}
	public void onScrollValuechanged()
	{
		

	}
	public void setRecommendedNotificationStatus(bool flag)
	{
	}
	public GameObject recommendedNotification;

	public Text cuisineEarnedStars;
	public Sprite[] levelScreenBG;
	
	public Image levelScreenCurrentBG;
	/// <summary>
	/// Array slots 0 to 3 follow Northern, Southern, Coastal, IndoChinese for the star totals and
	/// the background; the label reads earned/max, e.g. "45/180".
	/// </summary>
	public void CuisineStarCollect()
	{
		if (meGameController.CurrentCusine == EnumCusine.Northen)
		{
			cuisineEarnedStars.text = meGameController.playerDaya.iCurrentStars[0] +"/" + meLevelController.instance.iCusineMaxStars[0];
			levelScreenCurrentBG.sprite = levelScreenBG[0];
		}
		else if(meGameController.CurrentCusine == EnumCusine.Southern)
		{
			cuisineEarnedStars.text = meGameController.playerDaya.iCurrentStars[1] + "/" + meLevelController.instance.iCusineMaxStars[1];
			levelScreenCurrentBG.sprite = levelScreenBG[1];
		}
		else if (meGameController.CurrentCusine == EnumCusine.Coastal)
		{
			cuisineEarnedStars.text = meGameController.playerDaya.iCurrentStars[2] + "/" + meLevelController.instance.iCusineMaxStars[2];
			levelScreenCurrentBG.sprite = levelScreenBG[2];
        }
		else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
		{
			cuisineEarnedStars.text = meGameController.playerDaya.iCurrentStars[3] + "/" + meLevelController.instance.iCusineMaxStars[3];
			levelScreenCurrentBG.sprite = levelScreenBG[3];
        }
	}

	/// <summary>
	/// Only for new users, and delayed by 1 s.
	/// </summary>
	public void ShowPowerUpSelectionTut()
	{
		if (!meGameController.isExistingUser)
		{
			Invoke("mShowPowerUpSelectionTut", 1f);
		}
	}
	/// <summary>
	/// Shows the power-up tutorial only on Northern and only before it is marked finished; the game
	/// is saved right after it is shown.
	/// </summary>
	void mShowPowerUpSelectionTut()
	{
		if (!meGameController.CuisineInfo.isPowerupSelectionTutorialFinished)
		{
			Debug.Log("!meGameController.isThisExistingUser " + !meGameController.isExistingUser);

			if (meGameController.CurrentCusine == EnumCusine.Northen)
			{
				if (!meGameController.isExistingUser || meGameController.CuisineInfo.totalLevelPlayed < 6)
				{
					UIRoot.root.uiCustomTutorial.ShowPowerUpSelectionTut();
					meGameController.controller.Save();
				}
			}

		}
	}
}
