/*
 * Checks that what a player earns survives a restart, and that supplies, daily challenges and the
 * daily reward follow their timers. Each test seeds meGameController.playerDaya or files under
 * dataPath, calls StartGame, drives the game through Root's screens and Engine time, then asserts
 * on HUD text and player state. NextRun ends a run and clears the in-memory save, so anything
 * asserted after it must have been written and read back. NextDay backdates the challenge refresh
 * date in PlayerPrefs so that the next start sees a new day.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// What the player keeps from run to run: the save, the level definitions, supplies, the daily challenge and the daily reward.
public class ProgressTests : GameTest
{
	/// Ends this run and launches the game again on the same save folder.
	void NextRun()
	{
		// Clearing playerDaya after the reset makes StartGame load the stored save instead of
		// reusing the object the last run changed.
		Engine.Reset();
		meGameController.playerDaya = null;
		StartGame();
	}

	/// Moves the daily challenge's last refresh back a day, as the next day finds it.
	static void NextDay()
	{
		// The date is kept as DateTime.ToBinary text, and the next start reads a refresh that is
		// one day old.
		PlayerPrefs.SetString("StoreDailyChallengeDate", DateTime.Now.AddDays(-1).ToBinary().ToString());
	}

	/// The save of a player who has won Northern levels 1 to 6 with three stars and seen the menu tutorial.
	static PlayerData ReturningPlayer()
	{
		var save = new PlayerData();
		save.Init();
		save.cuisine1MaxCompletedLevel = 6;
		// 18 stars is six levels times three stars, matching the six Level entries added below.
		save.iCurrentStars[0] = 18;
		save.CuisinData[0].totalLevelPlayed = 6;
		save.CuisinData[0].isMainMenuTutorialFinished = true;
		for (int i = 1; i <= 6; i++) save.CuisinData[0].levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		return save;
	}

	[Fact]
	public void ProgressOfOneRunComesBackOnTheNextStart()
	{
		meGameController.playerDaya = ReturningPlayer();
		StartGame();
		Kitchen.Load();
		Engine.RunSeconds(1.5f);
		// Level 7 won with two stars and paid, the tandoor upgraded; then the app goes to the background.
		meGameController.UpdateCurrencyAndUI(150, 7, 0, 0);
		meGameController.controller.GetLevelData(7);
		meGameController.controller.SaveLevelData(new PlayerData.Level { levelNumber = 7, levelStars = 2 });
		meGameController.controller.IncrementApplianceUpgrade((int)DataConst.enNorthenAppliance.Tandoor);
		// No quit comes before the next run, so the asserts after it pass only if pausing wrote
		// the progress.
		Engine.Pause(true);

		NextRun();

		Assert.Equal("350", Root.hud.worldHud.txCoins.text);
		Assert.Equal("27", Root.hud.worldHud.txGems.text);
		// 20 stars is the 18 from levels 1 to 6 plus level 7's two.
		Assert.Equal("20/180", Root.homeScreen.cuisineStars.text);
		Assert.Equal(1, meGameController.controller.GetApplianceUpgrade((int)DataConst.enNorthenAppliance.Tandoor).upgradeLevel);
		// Level 7 replayed for three stars, then the player quits through the quit dialog.
		meGameController.controller.SaveLevelData(new PlayerData.Level { levelNumber = 7, levelStars = 3 });
		Root.gameQuitPanel.OnQuitGame();

		NextRun();

		// Only the best stars per level count: level 7 now gives 3 instead of 2, so the total is
		// 18 + 3 = 21, not 18 + 2 + 3.
		Assert.Equal("21/180", Root.homeScreen.cuisineStars.text);
		Root.levelSelect.Show();
		UILevelCard[] cards = Root.levelSelect.dayObjs[0].GetComponentsInChildren<UILevelCard>();
		// These are the first day's first eight cards: levels 1 to 7 at three stars, and level 8,
		// not yet played, at none.
		Assert.Equal(new[] { 3, 3, 3, 3, 3, 3, 3, 0 }, cards.Take(8).Select(card => card.stars.Count(star => star.activeSelf)));
	}

	[Fact]
	public void DamagedSaveStartsTheGameOnFreshProgress()
	{
		// A CookingData file that is not a save must still lead to the home screen with a new
		// PlayerData's default coins.
		File.WriteAllText(Path.Combine(dataPath, "CookingData"), "not a save");
		StartGame();
		Assert.True(Root.homeScreen.root.activeSelf);
		Assert.Equal(new PlayerData()._coins.ToString(), Root.hud.worldHud.txCoins.text);
	}

	[Fact]
	public void LevelDefinitionGivesItsOrders()
	{
		StartGame();
		Kitchen kitchen = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		// Level 2's definition asks for six orders, three of each of its two dishes.
		kitchen.SelectLevel(2);

		string[] orders = LevelConfigure.getInstance.configuredItems.Select(order => order.item.itemName).ToArray();
		Assert.Equal(6, orders.Length);
		Assert.Equal(3, orders.Count(name => name == "Paneer Tikka"));
		Assert.Equal(3, orders.Count(name => name == "Tandoori Chicken"));
	}

	[Fact]
	public void DownloadedLevelThatCannotBeReadFallsBackToTheBuiltInOne()
	{
		Directory.CreateDirectory(Path.Combine(dataPath, "Levels/north/Level"));
		// The downloaded levels folder holds an unreadable level2.res, yet the asserts expect the
		// built-in level 2's six orders and six customers.
		File.WriteAllText(Path.Combine(dataPath, "Levels/north/Level/level2.res"), "sealed level data");
		StartGame();
		Kitchen kitchen = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		kitchen.SelectLevel(2);

		Assert.Equal(6, LevelConfigure.getInstance.configuredItems.Count);
		Assert.Equal(6, LevelConfigure.getInstance.currentLevel.totalNumberOfCustomersToServe);
	}

	[Fact]
	public void LevelCostsSuppliesThatComeBackOverTime()
	{
		meGameController.playerDaya = ReturningPlayer();
		StartGame();
		Kitchen kitchen = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		// Playing costs 10 supplies here, so the full 50 drops to 40.
		kitchen.Play(3);
		Assert.Equal("40", Root.hud.worldHud.txSupplies.text);

		// The player leaves the game for five minutes, then for two hours.
		Engine.Pause(true);
		// The save time is moved back while paused, so the elapsed time is counted on resume. Five
		// minutes give 5 supplies, 40 to 45, at one per minute as the timer test shows.
		Player.supplysavingTime -= TimeSpan.FromMinutes(5);
		Engine.Pause(false);
		Assert.Equal("45", Root.hud.worldHud.txSupplies.text);
		Engine.Pause(true);
		// Two hours would give 120 more, but the count stops at the cap of 50.
		Player.supplysavingTime -= TimeSpan.FromHours(2);
		Engine.Pause(false);
		Assert.Equal("50", Root.hud.worldHud.txSupplies.text);
	}

	[Fact]
	public void RunningSupplyTimerStopsAtTheCap()
	{
		meGameController.playerDaya = new PlayerData { _supplies = 48 };
		StartGame();
		GameObject timer = Root.hud.worldHud.txTimeSupplyReplnish.transform.parent.gameObject;
		Assert.True(timer.activeSelf);

		// 61 seconds in half-second steps gives one supply, 48 to 49.
		Engine.RunSeconds(61f, 0.5f);
		Assert.Equal("49", Root.hud.worldHud.txSupplies.text);
		// Three more minutes could give three, yet the count stops at 50 and the timer hides.
		Engine.RunSeconds(180f, 0.5f);
		Assert.Equal("50", Root.hud.worldHud.txSupplies.text);
		Assert.False(timer.activeSelf);
	}

	[Fact]
	public void UnlimitedSuppliesAreNotSpent()
	{
		meGameController.playerDaya = ReturningPlayer();
		meGameController.playerDaya.isUnlimitedLifePurchased = true;
		StartGame();
		Kitchen kitchen = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		kitchen.Play(3);

		// With unlimited supplies the count stays at 50 and the game still leaves the Menu state.
		Assert.Equal(50, Player._supplies);
		Assert.NotEqual(meGameController.GameState.Menu, meGameController.controller.gameState);
	}

	[Fact]
	public void TooFewSuppliesOpenTheOutOfSuppliesPopup()
	{
		meGameController.playerDaya = ReturningPlayer();
		meGameController.playerDaya._supplies = 5;
		// 5 supplies is below the 10 a level costs. With the fifty-supply gift marked as given,
		// the out-of-supplies popup comes up and the game stays in Menu.
		meGameController.playerDaya.isExtra50SuppliesGivn = true;
		StartGame();
		Kitchen kitchen = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		kitchen.Play(3);

		Assert.True(Root.popups.outofSupplies.root.activeSelf);
		Assert.Equal("5", Root.hud.worldHud.txSupplies.text);
		Assert.Equal(meGameController.GameState.Menu, meGameController.controller.gameState);
	}

	[Fact]
	public void PlayerLowOnSuppliesGetsTheFiftySupplyGiftOnce()
	{
		meGameController.playerDaya = new PlayerData { _supplies = 5 };
		StartGame();
		Root.levelSelect.Show();
		// Below the cost and without the gift yet, opening level select shows the gift popup
		// instead of level select.
		Assert.True(Root.popups.infopopup.AnimationPrefeb.activeSelf);
		Assert.False(Root.levelSelect.root.activeSelf);

		Root.popups.infopopup.ShowSpecialRewardPopup();
		Engine.RunSeconds(7f);
		// The gift adds 50, so 5 + 50 = 55, and level select then opens.
		Assert.Equal("55", Root.hud.worldHud.txSupplies.text);
		Assert.True(Root.levelSelect.root.activeSelf);

		// Spending 50 brings supplies back to 5, and the gift is not offered a second time.
		meGameController.UseCurrency(0, 0, 50, 0);
		Root.levelSelect.Show();
		Assert.False(Root.popups.infopopup.AnimationPrefeb.activeSelf);
	}

	[Fact]
	public void DailyChallengeTasksAreCompletedByPlayAndClaimedForCoins()
	{
		meGameController.playerDaya = ReturningPlayer();
		StartGame();
		Assert.True(Root.dailyChallange.dailyChallangePanel.activeSelf);
		Root.dailyChallange.ShowDailyChallengePanel();
		UIDailyChallengePopUp popup = Root.dailyChallenges;
		meTask[] tasks = meDailyChallengeController.dailyData.currentList.ToArray();
		Assert.True(popup.root.activeSelf);
		// There are three tasks with distinct ids, and each chest text shows its task's
		// description in the same order.
		Assert.Equal(3, tasks.Select(task => task.id).Distinct().Count());
		Assert.Equal(tasks.Select(task => task.description), popup.chestText.Select(text => text.text));

		// Progress adds up: 1 shows "1/" and the taskQuantity, and taskQuantity - 1 more completes
		// the task and shows its claim button.
		AssignTask.instance.checkDailyTask(tasks[0].taskName, 1);
		Assert.Equal("1/" + tasks[0].taskQuantity, popup.taskCompleteStatus[0].text);
		AssignTask.instance.checkDailyTask(tasks[0].taskName, tasks[0].taskQuantity - 1);
		Assert.True(popup.claimPress[0].activeSelf);
		int coins = Player._coins;
		popup.ClaimTaskButton(0);
		Engine.RunSeconds(1f);
		Assert.Equal((coins + tasks[0].rewardCoinCount).ToString(), Root.hud.worldHud.txCoins.text);
		// Claiming pays the task's reward coins, and the slot then waits for the next tasks.
		Assert.Equal("WAIT FOR NEXT TASKS", popup.chestText[0].text);

		Root.gameQuitPanel.OnQuitGame();
		NextDay();
		NextRun();
		meTask[] next = meDailyChallengeController.dailyData.currentList.ToArray();
		Assert.Equal(3, next.Length);
		// After a day, the three new tasks share no id with the first three.
		Assert.Empty(next.Select(task => task.id).Intersect(tasks.Select(task => task.id)));
		Assert.Equal(next.Select(task => task.description), Root.dailyChallenges.chestText.Select(text => text.text));

		// A refresh within the cooldown of the first three tasks has two tasks left for three slots: the
		// last slot keeps its task, and the game goes on.
		Root.gameQuitPanel.OnQuitGame();
		NextDay();
		// The restart runs on a worker thread with a 60 second limit, so a refresh that never
		// finishes fails the test instead of hanging it.
		Assert.True(System.Threading.Tasks.Task.Run(NextRun).Wait(TimeSpan.FromSeconds(60)));
		Assert.Equal(next[2].id, meDailyChallengeController.dailyData.currentList[2].id);
		Assert.Empty(meDailyChallengeController.dailyData.avaliableList);
	}

	[Fact]
	public void UnfinishedTaskIsNotPaidAndFinishedOneWaitsForItsClaim()
	{
		meGameController.playerDaya = ReturningPlayer();
		StartGame();
		meTask[] tasks = meDailyChallengeController.dailyData.currentList.ToArray();
		// Task 1 is completed but slot 0 is claimed, so no coins are paid.
		AssignTask.instance.checkDailyTask(tasks[1].taskName, tasks[1].taskQuantity);
		int coins = Player._coins;
		Root.dailyChallenges.ClaimTaskButton(0);
		Assert.Equal(coins, Player._coins);

		Root.gameQuitPanel.OnQuitGame();
		NextDay();
		NextRun();
		meTask[] next = meDailyChallengeController.dailyData.currentList.ToArray();
		// A day later, the unfinished slot 0 gets a new task, while the finished slot 1 keeps its
		// task and its claim button.
		Assert.NotEqual(tasks[0].id, next[0].id);
		Assert.Equal(tasks[1].id, next[1].id);
		Assert.True(Root.dailyChallenges.claimPress[1].activeSelf);
	}

	[Fact]
	public void DailyRewardIsClaimedOnceADay()
	{
		meGameController.playerDaya = ReturningPlayer();
		StartGame();
		DailyRewardManager reward = Root.dailyRewardManager;
		Assert.True(reward.rewardPanel.activeInHierarchy);

		reward.OnPickReward(0);
		Assert.Equal("300", Root.hud.worldHud.txCoins.text);
		Root.homeScreen.OnDailyRewardShow();
		Engine.RunSeconds(0.5f);
		Assert.True(reward.waitingPanel.activeInHierarchy);
		// The wait runs to the next dailyHourTime: today if that hour is still ahead, otherwise
		// tomorrow. With an hour of 10 at 14:00, the next is tomorrow at 10:00, 20 hours away. The
		// range allows 3 seconds for time that passed since the text was set.
		DateTime now = DateTime.Now, next = now.Date.AddHours(reward.dailyHourTime + (now.Hour < reward.dailyHourTime ? 0 : 24));
		Assert.InRange(TimeSpan.Parse(reward.txWaitingTime.text), next - now - TimeSpan.FromSeconds(3), next - now + TimeSpan.FromSeconds(1));
		reward.OnCloseButtonPress();

		NextRun();
		// Claimed today, the reward does not open on the next start; backdating the claim time by
		// a day makes it open again.
		Assert.False(Root.dailyRewardManager.root.activeSelf);
		PlayerPrefs.SetString("DailyRewardClaimTime", DateTime.Now.AddDays(-1).ToBinary().ToString());
		NextRun();
		Assert.True(Root.dailyRewardManager.rewardPanel.activeInHierarchy);
	}
}
