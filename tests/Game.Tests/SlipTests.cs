using System;
using System.Linq;
using UnityEngine;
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
		// From the pre-level screen (past the first two levels) the press goes back to the level select, not past it.
		for (int i = 1; i <= 2; i++) Player.CuisinData[0].levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		Root.levelSelect.Show();
		Root.preLevelSelect.Show();
		Back();
		o.WriteLine("pre " + Root.preLevelSelect.root.activeSelf + " ls " + Root.levelSelect.root.activeSelf);
		Assert.False(Root.preLevelSelect.root.activeSelf);
		Assert.True(Root.levelSelect.root.activeSelf);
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
}
