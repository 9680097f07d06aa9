using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Prime31;
using Xunit.Abstractions;

public class SlipTests : GameTest
{
	readonly ITestOutputHelper o;
	public SlipTests(ITestOutputHelper o) { this.o = o; }

	/// One press of the back key, then the second the key waits before it takes another.
	static void Back()
	{
		Input.PressKey(KeyCode.Escape);
		Engine.RunSeconds(1.1f);
	}

	[Fact]
	public void BackKeyClosesOnlyTheTopScreen()
	{
		StartGame(8f);
		// A popup over the home screen closes; the press does not go on to open the quit dialog.
		foreach (var popup in new (Action show, GameObject root)[] {
			(Root.popups.holiEventWarningPopup.Show, Root.popups.holiEventWarningPopup.root),
			(Root.popups.dailyPopUp.Show, Root.popups.dailyPopUp.root),
			(Root.popups.holiRewardPopup.Show, Root.popups.holiRewardPopup.root) })
		{
			popup.show();
			Back();
			o.WriteLine(popup.root.activeSelf + " quit " + Root.gameQuitPanel.root.activeSelf);
			Assert.False(popup.root.activeSelf);
			Assert.False(Root.gameQuitPanel.root.activeSelf);
		}
	}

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
		for (int f = 0; f < 90; f++) { Engine.RunFrames(1); shone |= Root.levelSelect.levelUnloackShine.activeSelf; }
		o.WriteLine("shone " + shone + " pos " + Root.levelSelect.levelUnloackShine.transform.localPosition);
		Assert.True(shone);
	}

	[Fact]
	public void SuppliesFullReminderIsSetWhenTheGameGoesToTheBackground()
	{
		StartGame(8f);
		EtceteraAndroid.ScheduledNotifications.Clear();
		meGameController.UseCurrency(0, 0, 3, 0);
		Engine.Pause(true);
		int units = (Player.supplyMaxAmount - Player._supplies + Player.supplyGenerationUnits - 1) / Player.supplyGenerationUnits;
		o.WriteLine("units " + units + " left " + Player.supplytimeLeft + " sup " + Player._supplies + "/" + Player.supplyMaxAmount + " notes " + string.Join(" | ", EtceteraAndroid.ScheduledNotifications.Select(n => n.secondsFromNow + ":" + n.subtitle)));
		EtceteraAndroid.ScheduledNotification reminder = EtceteraAndroid.ScheduledNotifications.Single(n => n.subtitle == Msg.msg_EnoughSuppliesNew.Value);
		Assert.Equal((units - 1) * Player.supplyunitGenerationTime + (int)Player.supplytimeLeft.TotalSeconds, reminder.secondsFromNow);
	}

	[Fact]
	public void DailyTasksAreOfferedAfterAnEmptySaveFile()
	{
		System.IO.File.WriteAllBytes(dataPath + "/DailyData", new byte[0]);
		meGameController.playerDaya = new PlayerData();
		Player.Init();
		Player.cuisine1MaxCompletedLevel = 6;
		for (int i = 1; i <= 6; i++) Player.CuisinData[0].levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		StartGame(8f);
		o.WriteLine("cur " + meDailyChallengeController.dailyData.currentList.Count + " av " + meDailyChallengeController.dailyData.avaliableList.Count + " un " + meDailyChallengeController.dailyData.unavaliableList.Count);
		Assert.Equal(3, meDailyChallengeController.dailyData.currentList.Count);
	}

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
		var pointed = new System.Collections.Generic.List<Vector3>();
		for (int run = 0; run < 2; run++)
		{
			tutorial.StartUITutorial(steps);
			Engine.RunSeconds(1f);
			pointed.Add(pointer.localPosition);
			upgrade.onClick.Invoke();
			o.WriteLine("run " + run + " after upgrade " + tutorial.root.activeSelf + " pointer " + pointer.localPosition);
			Assert.True(tutorial.root.activeSelf);
			close.onClick.Invoke();
			Assert.False(tutorial.root.activeSelf);
		}
		Assert.Equal(pointed[0], pointed[1]);
	}

	/// The game started for a player past the first levels, the Northern kitchen loaded and level 1 begun.
	Kitchen PlayLevelOne()
	{
		StartGame(5f);
		for (int i = 1; i <= 3; i++) meGameController.CuisineInfo.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		meGameController.CuisineInfo.totalLevelPlayed = 3;
		meGameController.CuisineInfo.isBurnTutorialFinish = true;
		Kitchen k = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		k.Play(1);
		return k;
	}

	/// Once the first customer has ordered, cooks the Paneer Tikka on the tandoor and serves it.
	static void CookAndServe(Kitchen k)
	{
		Engine.RunSeconds(4f);
		k.Tap(k.plates[0]);
		k.Tap(k.tandoor);
		Engine.RunSeconds(3f);
		k.Tap(k.tandoor);
		k.Tap(k.table);
	}

	[Fact]
	public void CollectingThePileFreesTheSeatOnce()
	{
		Kitchen k = PlayLevelOne();
		CookAndServe(k);
		Engine.RunSeconds(1.5f);
		int freed = 0;
		Events.onCustomerDisappear += () => freed++;
		k.Tap(k.table);
		Engine.RunSeconds(2f);
		o.WriteLine("freed " + freed + " seat " + (k.Seat.getCustomer() != null));
		Assert.Equal(1, freed);
		// The next customer, seated once the seat was freed, stays there.
		Assert.NotNull(k.Seat.getCustomer());
	}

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

	[Fact]
	public void GuestStillWaitingForADrinkAfterEatingGetsAngryLater()
	{
		StartGame(5f);
		for (int i = 1; i <= 3; i++) meGameController.CuisineInfo.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		meGameController.CuisineInfo.totalLevelPlayed = 3;
		meGameController.CuisineInfo.isBurnTutorialFinish = true;
		Kitchen k = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		k.SelectLevel(1);
		// Every customer orders a drink with the dish.
		LevelConfigure.Level level = LevelConfigure.getInstance.currentLevel;
		level.totalNumberOfDrinks = level.totalNumberOfCustomersToServe;
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(13f);
		meCustomer guest = k.Seat.getCustomer();
		// The dish reaches the guest once they are sad; they eat and wait on for the drink.
		k.Tap(k.plates[0]);
		k.Tap(k.tandoor);
		Engine.RunSeconds(3f);
		k.Tap(k.tandoor);
		k.Tap(k.table);
		Engine.RunSeconds(10f);
		o.WriteLine("bar " + guest.cWaitingBar.normalizedValue + " anim " + guest.customerSkeleton.state.GetCurrent(0) + " state " + guest.customerState);
		Assert.StartsWith("angry", guest.customerSkeleton.state.GetCurrent(0).Animation.Name);
	}
}
