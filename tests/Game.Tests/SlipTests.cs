using System.Collections.Generic;
using System.IO;
using System.Linq;
using Prime31;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// The rules mended where the game gave a wrong result.
public class SlipTests : GameTest
{
	/// The game started for a player who has won the first levels, with the Northern kitchen loaded.
	Kitchen OpenKitchen()
	{
		StartGame(5f);
		for (int i = 1; i <= 3; i++) meGameController.CuisineInfo.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		meGameController.CuisineInfo.totalLevelPlayed = 3;
		meGameController.CuisineInfo.isBurnTutorialFinish = true;
		Kitchen k = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		return k;
	}

	// The last Coastal card (96) shines when it opens, as the last Northern one does.
	[Fact]
	public void CoastalLastLevelCardShinesWhenItOpens()
	{
		StartGame(8f);
		meGameController.CurrentCusine = EnumCusine.Coastal;
		Player.initCuisineData(EnumCusine.Coastal);
		for (int i = 1; i <= 95; i++) meGameController.CuisineInfo.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		meGameController.CuisineInfo.currentLevel = 95;
		Root.levelSelect.levelUnloackShine.SetActive(false);
		Root.levelSelect.Show();
		bool shone = false;
		for (int f = 0; f < 90; f++)
		{
			Engine.RunFrames(1);
			shone |= Root.levelSelect.levelUnloackShine.activeSelf;
		}
		Assert.True(shone);
	}

	// A guest who has eaten but still waits for the drink shows their mood again.
	[Fact]
	public void GuestStillWaitingForADrinkAfterEatingGetsAngryLater()
	{
		Kitchen k = OpenKitchen();
		// A served dish keeps the guest's patience as it is; every customer orders a drink with the dish.
		k.generator.food_CustomerTimeBoostPercentage = 1f;
		k.SelectLevel(1);
		LevelConfigure.getInstance.currentLevel.totalNumberOfDrinks = LevelConfigure.getInstance.currentLevel.totalNumberOfCustomersToServe;
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(12f);
		meCustomer guest = k.Seat.getCustomer();
		// The dish reaches the guest once they are sad (a third of the patience gone).
		k.CookAndServe();
		Assert.True(guest.IsAte);
		Engine.RunSeconds(10f);
		Assert.StartsWith("angry", guest.customerSkeleton.state.GetCurrent(0).Animation.Name);
	}

	// With the effect pool used up (the burnt smoke never goes back to it), a burn still shows its smoke.
	[Fact]
	public void BurnAfterTheEffectPoolIsUsedUpStillShowsItsSmoke()
	{
		Kitchen k = OpenKitchen();
		k.Play(1);
		for (int i = 0; i < 10; i++) meVFXController.PlayEffects("BurntFood", Vector3.zero);
		k.Tap(k.plates[0]);
		k.Tap(k.tandoor);
		Engine.RunSeconds(6f);
		Assert.Equal(meFoodItem.iStates.BURENED, k.tandoor.item.currentFoodState);
		Assert.Equal(11, Object.FindObjectsOfType<SkeletonAnimation>().Count(s => s.name == "BurntFood" && s.gameObject.activeInHierarchy));
	}

	// Collecting the pile frees the seat once, so the next customer keeps it.
	[Fact]
	public void CollectingThePileFreesTheSeatOnce()
	{
		Kitchen k = OpenKitchen();
		k.Play(1);
		Engine.RunSeconds(4f);
		k.CookAndServe();
		Engine.RunSeconds(1.5f);
		int freed = 0;
		Events.onCustomerDisappear += () => freed++;
		k.Tap(k.table);
		Engine.RunSeconds(2f);
		Assert.Equal(1, freed);
		Assert.NotNull(k.Seat.getCustomer());
	}

	// A coin label shown soon after another's stays its two seconds.
	[Fact]
	public void CoinLabelShownSoonAfterAnotherStaysItsTwoSeconds()
	{
		StartGame(5f);
		UIFeedback labels = UIFeedback.Instance;
		labels.SetFeedbackAt(Vector3.zero, false, 14, 0);
		Engine.RunSeconds(1.5f);
		labels.SetFeedbackAt(Vector3.zero, false, 9, 1);
		Engine.RunSeconds(1f);
		Assert.True(labels.feedbackObject[1].activeSelf);
		Engine.RunSeconds(1.1f);
		Assert.False(labels.feedbackObject[1].activeSelf);
	}

	// The stars light on every result screen, not only the first.
	[Fact]
	public void StarsLightOnTheResultScreenAfterARestartToo()
	{
		Kitchen k = OpenKitchen();
		k.Play(1);
		UIResultScreen result = Root.resultScreen;
		// The bar fills 10 units a frame; its stars wait unlit.
		result.increamentVal = 10f;
		foreach (GameObject star in result.stars) star.SetActive(false);
		for (int run = 0; run < 2; run++)
		{
			if (run == 1)
			{
				result.onRestartButtonPressed();
				Root.preLevelSelect.OnPlayButton();
				Engine.RunSeconds(1f);
			}
			MeCoinCounter.resetCoins();
			MeCoinCounter.IncrementCoinScore(LevelConfigure.getInstance.currentLevel.coinsRequiredForStars[0] + 5);
			meGameController.controller.ReportTimeOver();
			Engine.RunSeconds(3f);
			Assert.True(result.stars[0].activeSelf);
			Assert.False(result.stars[1].activeSelf);
		}
	}

	// The result lights the star earned when the coins are just over its threshold.
	[Fact]
	public void ResultLightsTheStarEarnedJustOverItsThreshold()
	{
		Kitchen k = OpenKitchen();
		k.Play(2);
		// Level 2 gives one star at 25 coins.
		MeCoinCounter.IncrementCoinScore(28);
		meGameController.controller.ReportTimeOver();
		Engine.RunSeconds(3f);
		Assert.Equal(1, Root.resultScreen.stars.Count(star => star.activeSelf));
	}

	// A level started by Next as soon as it shows begins at 0 coins.
	[Fact]
	public void LevelStartedByNextAtOnceBeginsWithNoCoins()
	{
		Kitchen k = OpenKitchen();
		k.Play(2);
		MeCoinCounter.IncrementCoinScore(60);
		meGameController.controller.ReportTimeOver();
		// Next shows 3.1 s after the time is over, long before the result's count-up ends.
		Engine.RunSeconds(3.2f);
		Root.resultScreen.OnNextButton();
		k.Play(3);
		Assert.Equal(0, MeCoinCounter.getCurrentCoins());
	}

	// One plate tap gives both chicken momos (the sauce tags each); the hand made before anyone orders
	// serves a Chilly momo customer and a Soya momo customer alike.
	[Fact]
	public void ChillyAndSoyaMomoCustomersAreServedFromTheHandHoldingBoth()
	{
		StartGame(5f);
		PlayerData.CuisineData indo = Player.CuisinData[3];
		indo.isCuisineIntroduced = true;
		for (int i = 1; i <= 12; i++) indo.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		indo.listPIdsIntroduced.AddRange(new[] { 7, 8 });
		indo.rawItemIds.Add(8);
		Kitchen k = Kitchen.Load(4);
		meMomo steamer = Object.FindObjectsOfType<meMomo>().Single(station => station.processID == 7);
		for (int soya = 0; soya < 2; soya++)
		{
			k.SelectLevel(2);
			LevelConfigure.Level level = LevelConfigure.getInstance.currentLevel;
			level.chikenChillyMomoWithoutFood = level.totalNumberOfCustomersToServe * (1 - soya);
			level.chikenSoyaMomoWithoutFood = level.totalNumberOfCustomersToServe * soya;
			Root.preLevelSelect.OnPlayButton();
			k.Tap(k.Plate(8));
			k.Tap(steamer);
			Engine.RunSeconds(3.2f);
			k.Tap(steamer);
			k.Tap(Object.FindObjectsOfType<meSauce>().Single(station => station.processID == 8));
			// The first customer sits down 4 s after the start.
			Engine.RunSeconds(1.5f);
			k.Tap(k.table);
			Assert.False(k.Seat.getCustomer().isCustomerWantsaDrink());
			meGameController.controller.ReportTimeOver();
			Engine.RunSeconds(1f);
		}
	}

	// Going to the background sets the supplies-full reminder for when the last missing unit comes.
	[Fact]
	public void SuppliesFullReminderIsSetWhenTheGameGoesToTheBackground()
	{
		StartGame(8f);
		EtceteraAndroid.ScheduledNotifications.Clear();
		meGameController.UseCurrency(0, 0, 3, 0);
		Engine.Pause(true);
		int units = (Player.supplyMaxAmount - Player._supplies + Player.supplyGenerationUnits - 1) / Player.supplyGenerationUnits;
		EtceteraAndroid.ScheduledNotification reminder = EtceteraAndroid.ScheduledNotifications.Single(n => n.subtitle == Msg.msg_EnoughSuppliesNew.Value);
		Assert.Equal((units - 1) * Player.supplyunitGenerationTime + (int)Player.supplytimeLeft.TotalSeconds, reminder.secondsFromNow);
	}

	// The daily-reward push is set while the reward popup, shown at launch, is still open and unclaimed.
	[Fact]
	public void RewardPushIsSetWhileTheRewardPopupIsOpen()
	{
		meGameController.playerDaya = new PlayerData();
		Player.Init();
		Player.CuisinData[0].isMainMenuTutorialFinished = true;
		StartGame(16f);
		Assert.True(Root.dailyRewardManager.rewardPanel.activeInHierarchy);
		Assert.Equal(1, PlayerPrefs.GetInt("DailyRewardOnesignalNoti"));
	}

	// After a save cut short (an empty task file) the daily challenge still offers three tasks.
	[Fact]
	public void DailyTasksAreOfferedAfterAnEmptySaveFile()
	{
		File.WriteAllBytes(dataPath + "/DailyData", new byte[0]);
		meGameController.playerDaya = new PlayerData();
		Player.Init();
		Player.cuisine1MaxCompletedLevel = 6;
		for (int i = 1; i <= 6; i++) Player.CuisinData[0].levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		StartGame(8f);
		Assert.Equal(3, meDailyChallengeController.dailyData.currentList.Count);
	}

	// A button that is a step again in a later UI tutorial advances it one step a tap, and the
	// pointer on the upgrade button sits at the same spot each time.
	[Fact]
	public void UiTutorialTakesOneStepPerTapAndPointsAtTheUpgradeButtonAlike()
	{
		StartGame(8f);
		UItutorial tutorial = Root.tutorial;
		Button upgrade = new GameObject("UpgradeButton", typeof(RectTransform), typeof(Button)).GetComponent<Button>();
		Button close = new GameObject("CloseButton", typeof(RectTransform), typeof(Button)).GetComponent<Button>();
		var steps = new TutorialController.TutorialData { id = 99, DataUnit = new[] {
			new TutorialController.DataUnit { obj = upgrade.gameObject }, new TutorialController.DataUnit { obj = close.gameObject } } };
		Transform pointer = tutorial.rectangularFocus.Find("Pointer_Spine");
		var pointed = new List<Vector3>();
		for (int run = 0; run < 2; run++)
		{
			tutorial.StartUITutorial(steps);
			Engine.RunSeconds(1f);
			pointed.Add(pointer.localPosition);
			upgrade.onClick.Invoke();
			Assert.True(tutorial.root.activeSelf);
			close.onClick.Invoke();
			Assert.False(tutorial.root.activeSelf);
		}
		Assert.Equal(pointed[0], pointed[1]);
	}

	// The level-6 burn tutorial shows a burnt dish on the tandoor; the bin takes it and the tutorial ends.
	[Fact]
	public void BurnTutorialOnLevelSixEndsWhenItsBurntDishIsBinned()
	{
		StartGame(5f);
		for (int i = 1; i <= 5; i++) meGameController.CuisineInfo.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		Kitchen k = Kitchen.Load();
		k.Play(6);
		Engine.RunSeconds(6f);
		Assert.Equal(meFoodItem.iStates.BURENED, k.tandoor.item.currentFoodState);
		Assert.Equal("Tap on the tandoor station to pick up the burnt item...", Root.tutorial.txDialog.text);
		k.Tap(k.tandoor);
		k.Tap(k.bin);
		Assert.True(meGameController.CuisineInfo.isBurnTutorialFinish);
		Assert.False(Root.tutorial.root.activeSelf);
	}

	/// One press of the back key, then the second the key waits before it takes another.
	static void Back()
	{
		Input.PressKey(KeyCode.Escape);
		Engine.RunSeconds(1.1f);
	}

	// One back press closes the popup on top and nothing behind it.
	[Fact]
	public void BackKeyClosesOnlyTheTopPopup()
	{
		MenuTests.ReturningPlayer();
		StartGame(8f);
		Root.popups.holiRewardPopup.Show();
		Back();
		Assert.False(Root.popups.holiRewardPopup.root.activeSelf);
		Assert.False(Root.gameQuitPanel.root.activeSelf);

		Root.cuisineScreen.Show();
		Root.popups.dailyPopUp.Show();
		Back();
		Assert.False(Root.popups.dailyPopUp.root.activeSelf);
		Assert.True(Root.cuisineScreen.root.activeSelf);
	}
}
