using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// Jobs 17 (tutorials) and 25 (story).
public class TutorialTests : GameTest
{
	static Button Widget(string name)
	{
		return new GameObject(name).AddComponent<Button>();
	}

	[Fact]
	public void FirstHomeScreenRunsTheMenuTutorialStepByStep()
	{
		// The tutorial's steps are in place before the home screen first opens.
		FirstScene.Load();
		Button cuisines = Widget("SelectCuisine"), upgrade = Widget("UpgradeButton");
		TutorialController.Instance.tutorials = new[] { new TutorialController.TutorialData { id = 16, DataUnit = new[] {
			new TutorialController.DataUnit { obj = cuisines.gameObject, dialog = "Choose a cuisine" },
			new TutorialController.DataUnit { obj = upgrade.gameObject, dialog = "Upgrade it" } } } };
		Engine.RunSeconds(3f);

		UItutorial tutorial = Root.tutorial;
		Assert.True(tutorial.root.activeSelf);
		Assert.True(tutorial.isInUITutorial());
		Assert.Equal("Choose a cuisine", tutorial.txDialog.text);
		cuisines.onClick.Invoke();
		Assert.Equal("Upgrade it", tutorial.txDialog.text);
		upgrade.onClick.Invoke();
		Assert.False(tutorial.root.activeSelf);
		Assert.Contains(16, meGameController.CuisineInfo.listUiTutorialID);
	}

	/// Northern level n chosen from its card by a player who has won the levels before it: the level's
	/// tutorial starts; a new dish's intro is closed.
	Kitchen TutorialLevel(int n)
	{
		StartGame(5f);
		for (int i = 1; i < n; i++) meGameController.CuisineInfo.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		meGameController.CuisineInfo.totalLevelPlayed = n - 1;
		Kitchen k = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		k.Play(n);
		Engine.RunSeconds(7f);
		if (Root.popups.foodProcess.root.activeSelf) Root.popups.foodProcess.OnCloseButton();
		return k;
	}

	[Fact]
	public void FirstLevelTutorialLeadsFromPlateToTandoorToTableThenStartsTheLevel()
	{
		Kitchen k = TutorialLevel(1);
		UItutorial tutorial = Root.tutorial;
		Assert.Equal(new[] { k.plates[0].gameObject, k.tandoor.gameObject, k.table.gameObject }, tutorial.arryObjects);
		Assert.True(tutorial.root.activeSelf);
		Assert.Equal("Tap to pick Paneer...", tutorial.txDialog.text);
		k.Tap(k.plates[0]);
		Assert.Equal("Tap to place on Tandoor...", tutorial.txDialog.text);
		k.Tap(k.tandoor);
		Engine.RunSeconds(1.5f);
		k.Tap(k.tandoor);
		Assert.Equal("Tap the customer's order to serve.", tutorial.txDialog.text);
		k.Tap(k.table);
		Engine.RunSeconds(1.5f);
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
		GameObject plate = tutorial.arryObjects[0];
		Assert.Equal(new[] { plate, k.tandoor.gameObject, k.table.gameObject, k.table.gameObject }, tutorial.arryObjects);
		k.Tap(plate.transform);
		k.Tap(k.tandoor);
		Engine.RunSeconds(1.5f);
		k.Tap(k.tandoor);
		k.Tap(k.table);
		Engine.RunSeconds(1.5f);
		Assert.True(tutorial.root.activeSelf);
		Assert.Equal("Served! Now collect the coins and vacate the seat for the next customer!", tutorial.txDialog.text);
		k.Tap(k.table);
		Assert.False(tutorial.root.activeSelf);
	}

	[Fact]
	public void TapAndHoldTutorialPointsAtTheOrderUntilItIsHeld()
	{
		Kitchen k = TutorialLevel(3);
		UItutorial tutorial = Root.tutorial;
		Assert.True(tutorial.root.activeSelf);
		Assert.True(tutorial.tapAndHoldSlider.activeSelf);
		Assert.Equal("Tap and hold on the order to remember it's recipe.", tutorial.txDialog.text);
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
		StartGame(5f);
		for (int i = 1; i <= 13; i++) meGameController.CuisineInfo.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		meGameController.CuisineInfo.totalLevelPlayed = 2;
		Player.isTapAndHoldTuorialfinished = true;
		meGameController.CuisineInfo.listPIdsIntroduced.Add((int)DataConst.enNorthenAppliance.Masala);
		meGameController.CuisineInfo.rawItemIds.Add(1);
		Kitchen k = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		k.SelectLevel(3);
		LevelConfigure.getInstance.currentLevel.foodItemUnlocksID = 5;
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(7f);
		Root.popups.foodProcess.OnCloseButton();

		meKitchenControllerBase kitchen = meSectionGeomatry.geomatry.kitchenController;
		Assert.Equal(new[] { k.plates[0].gameObject, k.tandoor.gameObject, Object.FindObjectOfType<meMasalaMix>().gameObject, kitchen.spicesStoragePot[0],
			k.table.gameObject, k.table.gameObject }, Root.tutorial.arryObjects);
	}

	[Fact]
	public void PowerUpTutorialOpensOnLevelSelectUntilItsGemsAreClaimed()
	{
		StartGame();
		int gems = Player._gems;
		Root.levelSelect.ShowPowerUpSelectionTut();
		Engine.RunSeconds(1.2f);
		Assert.True(Root.uiCustomTutorial.root.activeSelf);

		Root.uiCustomTutorial.SendMessage("OnClaimGemReward");
		Assert.False(Root.uiCustomTutorial.root.activeSelf);
		Assert.Equal(gems + 20, Player._gems);
		Assert.True(meGameController.CuisineInfo.isPowerupSelectionTutorialFinished);
		Root.levelSelect.ShowPowerUpSelectionTut();
		Engine.RunSeconds(1.2f);
		Assert.False(Root.uiCustomTutorial.root.activeSelf);
	}

	[Fact]
	public void HandPointsAtLevelThreeAfterTwoWinsUntilThePageTurns()
	{
		StartGame();
		meGameController.CuisineInfo.levels = new List<PlayerData.Level> {
			new PlayerData.Level { levelNumber = 1, levelStars = 3 }, new PlayerData.Level { levelNumber = 2, levelStars = 2 } };
		UILevelCard third = Root.levelSelect.dayObjs[0].transform.GetChild(2).GetComponent<UILevelCard>();
		third.transform.position = new Vector3(3f, 1f, 0f);

		Root.levelSelect.Show();
		Engine.RunSeconds(1f);
		Assert.True(Root.hand.root.activeSelf);
		Assert.Equal(third.transform.position, Root.hand.objHand.transform.position);
		Root.levelSelect.OnNextButton();
		Assert.False(Root.hand.root.activeSelf);
	}

	void SetStory()
	{
		meMainStory.Instance.story.mainStoryText = new[] {
			new UIStory.Story { _story = "Priya opens her kitchen.", storyTime = 1f },
			new UIStory.Story { _story = "Customers are coming!", storyTime = 1f } };
	}

	[Fact]
	public void StoryPlaysOnceThenTheHomeScreenOpens()
	{
		StartGame(6f);
		SetStory();
		Player.isStoryPlayed = false;

		Root.OnStartMenuPlayButton();
		Engine.RunSeconds(1.5f);
		Assert.True(Root.storyTextPanel.activeSelf);
		Assert.False(Root.backGround.activeSelf);
		Assert.Equal("Priya opens her kitchen.", meMainStory.Instance.story.txStory.text);
		Engine.RunSeconds(4f);
		Assert.False(Root.storyTextPanel.activeSelf);
		Assert.True(Root.backGround.activeSelf);
		Assert.True(Root.homeScreen.root.activeSelf);
		Assert.True(Player.isStoryPlayed);

		Root.OnStartMenuPlayButton();
		Assert.False(Root.storyTextPanel.activeSelf);
		Assert.True(Root.backGround.activeSelf);
	}

	[Fact]
	public void SkipButtonEndsTheStoryAtOnce()
	{
		StartGame(6f);
		SetStory();
		Player.isStoryPlayed = false;
		int completions = 0;
		Events.onStoryComplete += () => completions++;

		Root.OnStartMenuPlayButton();
		meMainStory.Instance.story.skipButton.onClick.Invoke();
		Assert.False(Root.storyTextPanel.activeSelf);
		Assert.True(Player.isStoryPlayed);
		Engine.RunSeconds(6f);
		Assert.Equal(1, completions);
	}

	[Fact]
	public void CuisineStoryPageShowsOnceWhenTheCuisineStarts()
	{
		StartGame();
		UIProgressiveStoryController pStory = Root.progressiveStory;
		pStory.stories = new[] { new UIProgressiveStoryController.PStory { type = PStoryType.CusineStart, cusine = EnumCusine.Southern, story = "The south awaits." } };

		Root.cuisineScreen.OnCardSelectPlay(2);
		Engine.RunSeconds(1f);
		Assert.True(pStory.root.activeSelf);
		Assert.Equal("The south awaits.", pStory.txStory.text);
		pStory.OnClose();
		Assert.False(pStory.root.activeSelf);

		pStory.CheckForPStory(PStoryType.CusineStart);
		Assert.False(pStory.root.activeSelf);
	}

	[Fact]
	public void LevelStoryPageShowsOnlyAfterItsOwnLevel()
	{
		StartGame();
		UIProgressiveStoryController pStory = Root.progressiveStory;
		pStory.stories = new[] { new UIProgressiveStoryController.PStory { type = PStoryType.LevlComplete, cusine = EnumCusine.Northen, level = 5, story = "Word is spreading." } };

		LevelConfigure.getInstance.currentLevel.levelNumber = 4;
		pStory.CheckForPStory(PStoryType.LevlComplete);
		Assert.False(pStory.root.activeSelf);
		LevelConfigure.getInstance.currentLevel.levelNumber = 5;
		pStory.CheckForPStory(PStoryType.LevlComplete);
		Assert.True(pStory.root.activeSelf);
		Assert.Equal("Word is spreading.", pStory.txStory.text);
	}
}
