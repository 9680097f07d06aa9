/*
 * Drives the game's tutorials and story pages through the Root, Player and Engine helpers and
 * checks what each one shows and leaves behind. Menu tutorials are advanced by TapPointed, which
 * invokes the Button on whatever object the tutorial lists at a step. Kitchen tutorials go through
 * TutorialLevel, which seeds won levels, loads the Northern kitchen and plays level n. Each test
 * sets player state such as won levels, stars and tutorial flags, some before StartGame and some
 * after it. It then runs simulated seconds so timed transitions finish before dialog text, active
 * roots and game state are checked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// Tutorials and the story.
public class TutorialTests : GameTest
{
	/// Taps the button the tutorial points at.
	static void TapPointed(int step = 0)
	{
		// The step index picks from the tutorial's own list of pointed objects, so the test taps
		// exactly what the tutorial highlights rather than a control it finds itself.
		Root.tutorial.arryObjects[step].GetComponent<Button>().onClick.Invoke();
		Engine.RunSeconds(1f);
	}

	[Fact]
	public void FirstHomeScreenPointsAtTheCuisinesThenAtTheNorthernCardWhichStartsLevelOne()
	{
		StartGame();
		UItutorial tutorial = Root.tutorial;
		Assert.True(tutorial.root.activeSelf);
		Assert.True(tutorial.isInUITutorial());
		Assert.Equal("Tap here to choose a cuisine!", tutorial.txDialog.text);
		// The first pointed object opens the cuisine screen, and the dialog moves on to the
		// Northern card.
		TapPointed();
		Assert.True(Root.cuisineScreen.root.activeSelf);
		Assert.Equal("Tap Northern Delight to start cooking!", tutorial.txDialog.text);
		TapPointed();
		// Two more seconds let the level load; it runs in the TutorialIngame state at level 1, not
		// InGame.
		Engine.RunSeconds(2f);
		Assert.False(tutorial.root.activeSelf);
		Assert.Equal(meGameController.GameState.TutorialIngame, meGameController.controller.gameState);
		Assert.Equal(1, LevelConfigure.getInstance.currentLevel.levelNumber);
	}

	/// The market's first visit after level 2 won: the appliance tab, the tandoor's upgrade, the close
	/// button; the upgrade button keeps its own work after the tutorial.
	[Fact]
	public void MarketTutorialUpgradesTheTandoorAndItsButtonStillWorksAfter()
	{
		MenuTests.ReturningPlayer(3, 3);
		// Clearing the seen UI-tutorial ids makes the market tutorial due again; id 2 reappears in
		// the list once its upgrade step is done.
		Player.CuisinData[0].listUiTutorialID.Clear();
		StartGame(6f);
		global::Kitchen.Load();
		// 1000 coins pay for two upgrades: 200 during the tutorial (1000 to 800) and 500
		// afterwards (800 to 300).
		Player._coins = 1000;
		Root.levelSelect.OnMarket();
		Engine.RunSeconds(1f);
		Assert.Equal("Open the appliances.", Root.tutorial.txDialog.text);
		TapPointed();
		Assert.Equal("Upgrade the tandoor.", Root.tutorial.txDialog.text);
		UIUpgradeCard tandoor = Root.market.AppliancesCards.Single(c => c.gameObject.activeSelf && c.txName.text == "Tandoor");
		// Step 1 must be the tandoor card's own button, so the later direct invoke tests that same
		// control outside the tutorial.
		Assert.Same(tandoor.btButton.gameObject, Root.tutorial.arryObjects[1]);
		TapPointed(1);
		Assert.Equal(800, Player._coins);
		Assert.Contains(2, meGameController.CuisineInfo.listUiTutorialID);
		TapPointed(2);
		Assert.False(Root.tutorial.root.activeSelf);
		Assert.False(Root.market.root.activeSelf);

		// Invoked after the tutorial has closed, the button must still buy: 500 coins are taken
		// and GetApplianceUpgrade(1) reaches upgrade level 2.
		tandoor.btButton.onClick.Invoke();
		Assert.Equal(300, Player._coins);
		Assert.Equal(2, meGameController.controller.GetApplianceUpgrade(1).upgradeLevel);
	}

	/// From level 10 the market's interior tutorial leads to the table's upgrade, whose patience the next
	/// level's customers get.
	[Fact]
	public void DecorTutorialUpgradesTheTableForTheNextLevel()
	{
		MenuTests.ReturningPlayer(3, 3, 3, 3, 3, 3, 3, 3, 3, 3);
		// Removing id 10 from the seen list makes the interior tutorial due again.
		Player.CuisinData[0].listUiTutorialID.Remove(10);
		StartGame(6f);
		Kitchen k = global::Kitchen.Load();
		Player._coins = 1000;
		Root.levelSelect.OnMarket();
		Engine.RunSeconds(1f);
		Assert.Equal("Open the interior.", Root.tutorial.txDialog.text);
		TapPointed();
		// The table card shows a cost of 300 before the tap, which matches the drop from 1000 to
		// 700 coins.
		Assert.Equal("300", Root.market.DecorCards.Single(c => c.txName.text == "Table").txCoinCost.text);
		TapPointed(1);
		Assert.Equal(700, Player._coins);
		Root.market.OnClose();
		Engine.RunSeconds(1f);
		k.Play(11);
		Engine.RunSeconds(1f);
		// The table bought before level 11 reaches that level's customers as a decor bonus of 5
		// percent in the generator.
		Assert.Equal(5, meCustomerGenerator.CGenerator.decorUpgradePercent);
	}

	/// Northern level n chosen from its card by a player who has won the levels before it: the level's
	/// tutorial starts; a new dish's intro is closed.
	Kitchen TutorialLevel(int n)
	{
		StartGame(5f);
		for (int i = 1; i < n; i++) meGameController.CuisineInfo.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		// totalLevelPlayed is kept equal to the number of won levels, n - 1.
		meGameController.CuisineInfo.totalLevelPlayed = n - 1;
		Kitchen k = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		k.Play(n);
		Engine.RunSeconds(7f);
		// The dish popup is closed only if it opened, so levels without a new dish pass through
		// unchanged.
		if (Root.popups.foodProcess.root.activeSelf) Root.popups.foodProcess.OnCloseButton();
		return k;
	}

	[Fact]
	public void FirstLevelTutorialLeadsFromPlateToTandoorToTableThenStartsTheLevel()
	{
		Kitchen k = TutorialLevel(1);
		UItutorial tutorial = Root.tutorial;
		// Level 1 lists the table once; later levels list it twice, one step to serve and one to
		// collect.
		Assert.Equal(new[] { k.plates[0].gameObject, k.tandoor.gameObject, k.table.gameObject }, tutorial.arryObjects);
		Assert.True(tutorial.root.activeSelf);
		Assert.Equal("Tap to pick Paneer...", tutorial.txDialog.text);
		k.Tap(k.plates[0]);
		Assert.Equal("Tap to place on Tandoor...", tutorial.txDialog.text);
		k.Tap(k.tandoor);
		// The wait lets the tandoor finish, so the second tap lifts the dish instead of doing
		// nothing.
		Engine.RunSeconds(1.5f);
		k.Tap(k.tandoor);
		Assert.Equal("Tap the customer's order to serve.", tutorial.txDialog.text);
		k.Tap(k.table);
		Engine.RunSeconds(1.5f);
		// Only the second table tap, the coin collection, closes the tutorial and switches the
		// state to InGame.
		k.Tap(k.table);
		Assert.False(tutorial.root.activeSelf);
		Assert.Equal(meGameController.GameState.InGame, meGameController.controller.gameState);
	}

	[Fact]
	public void PastTheFirstLevelTheTableIsAStepForTheServeAndOneForTheCoins()
	{
		Kitchen k = TutorialLevel(2);
		UItutorial tutorial = Root.tutorial;
		Assert.Equal("Tandoori Chicken", k.Seat.getCustomer().getItem().itemName);
		// The plate is taken from the tutorial's own first step, so the test does not depend on
		// which plate index level 2 uses.
		GameObject plate = tutorial.arryObjects[0];
		Assert.Equal(new[] { plate, k.tandoor.gameObject, k.table.gameObject, k.table.gameObject }, tutorial.arryObjects);
		k.Tap(plate.transform);
		k.Tap(k.tandoor);
		Engine.RunSeconds(1.5f);
		k.Tap(k.tandoor);
		k.Tap(k.table);
		Engine.RunSeconds(1.5f);
		// After the serve the tutorial stays open on the collect step until the table is tapped
		// again.
		Assert.True(tutorial.root.activeSelf);
		Assert.Equal("Served! Now collect the coins and vacate the seat for the next customer!", tutorial.txDialog.text);
		k.Tap(k.table);
		Assert.False(tutorial.root.activeSelf);
	}

	[Fact]
	public void TapAndHoldTutorialOnLevelThreeEndsWhenTheCustomerIsHeld()
	{
		Kitchen k = TutorialLevel(3);
		UItutorial tutorial = Root.tutorial;
		Assert.True(tutorial.root.activeSelf);
		Assert.True(tutorial.tapAndHoldSlider.activeSelf);
		Assert.Equal("Tap and hold on the order to remember it's recipe.", tutorial.txDialog.text);
		// OnPress on the seated customer starts the hold. Three seconds complete it, which closes
		// the tutorial and slider, sets the player flag and opens the recipe popup.
		k.Player.OnPress(k.Seat.getCustomer().gameObject);
		Engine.RunSeconds(3f);
		Assert.False(tutorial.root.activeSelf);
		Assert.False(tutorial.tapAndHoldSlider.activeSelf);
		Assert.True(Player.isTapAndHoldTuorialfinished);
		Assert.True(Root.popups.foodProcess.root.activeSelf);
	}

	/// The masala dish's tutorial leads through the mixer and its spice pot (the mixer marks itself on by
	/// its component, not by enabledStation).
	[Fact]
	public void MasalaDishTutorialLeadsThroughTheMixerAndItsSpicePot()
	{
		Kitchen k = TutorialLevel(13);
		meKitchenControllerBase kitchen = meSectionGeomatry.geomatry.kitchenController;
		GameObject potato = k.Plate(1).gameObject;
		// Level 13's steps run from plate 1 through the tandoor, the masala mixer and the first
		// spice pot of the kitchen controller, then twice to the table.
		Assert.Equal(new[] { potato, k.tandoor.gameObject, Object.FindObjectOfType<meMasalaMix>().gameObject, kitchen.spicesStoragePot[0],
			k.table.gameObject, k.table.gameObject }, Root.tutorial.arryObjects);
	}

	[Fact]
	public void PowerUpTutorialOpensOnLevelSelectUntilItsGemsAreClaimed()
	{
		MenuTests.ReturningPlayer(3, 3);
		// Marking the power-up tutorial unfinished makes it open once the kitchen's level select
		// shows.
		Player.CuisinData[0].isPowerupSelectionTutorialFinished = false;
		StartGame(6f);
		global::Kitchen.Load();
		Engine.RunSeconds(1f);
		// Gems are read after the start so the 20-gem reward is measured from that point.
		int gems = Player._gems;
		Assert.True(Root.uiCustomTutorial.root.activeSelf);

		Root.uiCustomTutorial.GetComponentInChildren<Button>().onClick.Invoke();
		Assert.False(Root.uiCustomTutorial.root.activeSelf);
		Assert.Equal(gems + 20, Player._gems);
		Assert.True(meGameController.CuisineInfo.isPowerupSelectionTutorialFinished);
		// Asking for the tutorial again once it is finished must leave it closed.
		Root.levelSelect.ShowPowerUpSelectionTut();
		Engine.RunSeconds(1.2f);
		Assert.False(Root.uiCustomTutorial.root.activeSelf);
		// The back key works again: it closes the level select.
		Input.PressKey(KeyCode.Escape);
		Engine.RunSeconds(0.5f);
		Assert.False(Root.levelSelect.root.activeSelf);
	}

	/// At 45 stars the cuisine screen reveals the IndoChinese card and points at it; its tap starts
	/// the cuisine with its story page.
	[Fact]
	public void FortyFiveStarsRevealTheIndoChineseCardWhichStartsWithItsStory()
	{
		MenuTests.ReturningPlayer(3, 3);
		// Cuisines 1 and 2 are marked introduced, so the reveal on this screen is card 3's.
		Player.CuisinData[1].isCuisineIntroduced = Player.CuisinData[2].isCuisineIntroduced = true;
		Player.iCurrentStars[2] = 39;
		StartGame(6f);
		Root.homeScreen.SelectCuisineButton();
		// Three seconds let the card's reveal and its pointing step finish before the dialog is
		// read.
		Engine.RunSeconds(3f);
		Assert.Equal("IndoChinese Delight is open: tap to cook there!", Root.tutorial.txDialog.text);
		Assert.True(Root.cuisineScreen.card[3].btn.interactable);
		Assert.False(Root.cuisineScreen.card[3].lockObject.activeSelf);

		TapPointed();
		Assert.Equal("IndoChinaKitchen", meSectionGeomatry.geomatry.name);
		Assert.Equal("A new kitchen opens: IndoChinese Delight! New dishes wait to be learnt.", Root.progressiveStory.txStory.text);
	}

	[Fact]
	public void HandPointsAtLevelThreeAfterTwoWinsUntilThePageTurns()
	{
		StartGame();
		// Replacing the list leaves exactly levels 1 and 2 won, with 3 and 2 stars, so level 3 is
		// the next to play.
		meGameController.CuisineInfo.levels = new List<PlayerData.Level> {
			new PlayerData.Level { levelNumber = 1, levelStars = 3 }, new PlayerData.Level { levelNumber = 2, levelStars = 2 } };
		UILevelCard third = Root.levelSelect.dayObjs[0].transform.GetChild(2).GetComponent<UILevelCard>();
		// The third card of the first page is moved to a known spot so the hand's position can be
		// compared with it exactly.
		third.transform.position = new Vector3(3f, 1f, 0f);

		Root.levelSelect.Show();
		Engine.RunSeconds(1f);
		Assert.True(Root.hand.root.activeSelf);
		Assert.Equal(third.transform.position, Root.hand.objHand.transform.position);
		Root.levelSelect.OnNextButton();
		Assert.False(Root.hand.root.activeSelf);
	}

	[Fact]
	public void StoryPlaysOnceThenTheHomeScreenOpens()
	{
		StartGame(6f);
		// Clearing the flag after the start makes the Play button run the story.
		Player.isStoryPlayed = false;

		Root.OnStartMenuPlayButton();
		Engine.RunSeconds(2.5f);
		Assert.True(Root.storyTextPanel.activeSelf);
		Assert.False(Root.backGround.activeSelf);
		Assert.Equal("A small kitchen opens its doors.", meMainStory.Instance.story.txStory.text);
		// Seven more seconds, 9.5 after Play, end the story: the background and home screen return
		// and isStoryPlayed is set.
		Engine.RunSeconds(7f);
		Assert.False(Root.storyTextPanel.activeSelf);
		Assert.True(Root.backGround.activeSelf);
		Assert.True(Root.homeScreen.root.activeSelf);
		Assert.True(Player.isStoryPlayed);

		// A second Play with the flag set skips the story; no frames are needed for the panel to
		// stay hidden.
		Root.OnStartMenuPlayButton();
		Assert.False(Root.storyTextPanel.activeSelf);
		Assert.True(Root.backGround.activeSelf);
	}

	[Fact]
	public void SkipButtonEndsTheStoryAtOnce()
	{
		StartGame(6f);
		Player.isStoryPlayed = false;
		int completions = 0;
		// Counting onStoryComplete checks that the skip raises it once. The following ten seconds
		// show that the story's own timer does not raise it again.
		Events.onStoryComplete += () => completions++;

		Root.OnStartMenuPlayButton();
		meMainStory.Instance.story.skipButton.onClick.Invoke();
		Assert.False(Root.storyTextPanel.activeSelf);
		Assert.True(Player.isStoryPlayed);
		Engine.RunSeconds(10f);
		Assert.Equal(1, completions);
	}

	[Fact]
	public void CuisineStoryPageShowsOnceWhenTheCuisineStarts()
	{
		StartGame();
		UIProgressiveStoryController pStory = Root.progressiveStory;

		Root.cuisineScreen.OnCardSelectPlay(2);
		Engine.RunSeconds(1f);
		Assert.True(pStory.root.activeSelf);
		Assert.Equal("A new kitchen opens: Southern Delight! New dishes wait to be learnt.", pStory.txStory.text);
		pStory.OnClose();
		Assert.False(pStory.root.activeSelf);

		// Checking for the cuisine-start page again after it was closed shows nothing, so the page
		// plays only once.
		pStory.CheckForPStory(PStoryType.CusineStart);
		Assert.False(pStory.root.activeSelf);
	}

	[Fact]
	public void LevelStoryPageShowsOnlyAfterItsOwnLevel()
	{
		StartGame();
		UIProgressiveStoryController pStory = Root.progressiveStory;
		// Only the current level number changes: level 11 has no completion page, while level 12
		// has one.
		LevelConfigure.getInstance.currentLevel.levelNumber = 11;
		pStory.CheckForPStory(PStoryType.LevlComplete);
		Assert.False(pStory.root.activeSelf);
		LevelConfigure.getInstance.currentLevel.levelNumber = 12;
		pStory.CheckForPStory(PStoryType.LevlComplete);
		Assert.True(pStory.root.activeSelf);
		Assert.Equal("A full day in the Northern kitchen: word of your cooking is spreading.", pStory.txStory.text);
	}
}
