using System.Collections.Generic;
using System.Linq;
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

	/// The part of the Northern kitchen a first order passes through: six raw plates (one holding the
	/// dish's raw item), the tandoor, and a table with its seat and customer.
	static GameObject[] Kitchen(meItem dish)
	{
		var kitchenObj = new GameObject("NorthernKitchen");
		kitchenObj.AddComponent<meSectionGeomatry>().kitchenController = kitchenObj.AddComponent<meNorthernKitchenController>();
		meKitchenControllerBase kitchen = meSectionGeomatry.geomatry.kitchenController;
		// Its decor and customer waves at the level start are the level's job, not built here.
		kitchen.enabled = false;
		kitchen.platesForRowItem = Enumerable.Range(0, 6).Select(i => new GameObject("Plate" + i, typeof(BoxCollider), typeof(meRawItemPlate))).ToArray();
		var raw = new GameObject(dish.rawItemName).AddComponent<meFoodItem>();
		raw.foodItem = dish;
		raw.transform.SetParent(kitchen.platesForRowItem[2].transform);
		var tandoor = new GameObject("Tandoor").AddComponent<meTandoor>();
		tandoor.processID = dish.processIds[0];
		tandoor.enabledStation = true;
		kitchen.processingStations = new meStationBase[] { tandoor };
		var table = new GameObject("Table1").AddComponent<meCustomerLocation>();
		table.customerCoins = new GameObject("Coins");
		table.customerCoins.SetActive(false);
		table.tableObject = new TableObject { root = new GameObject("Order") };
		table.tableRefPoint = new GameObject("Seat1");
		meSeat seat = table.tableRefPoint.AddComponent<meSeat>();
		seat.location = table;
		seat.SetCustomer(new GameObject("Customer").AddComponent<meCustomer>());
		kitchen.customerLocations = new[] { table.gameObject };
		return new[] { kitchen.platesForRowItem[2], tandoor.gameObject, table.gameObject };
	}

	/// Level n of the Northern cuisine loaded as a tutorial level, after the item lists the kitchen's Start builds.
	static void TutorialLevel(int n)
	{
		meGameController.CuisineInfo.currentLevel = n;
		LevelConfigure level = LevelConfigure.getInstance;
		level.AddItemsToList();
		level.InitDictionary();
		level.LoadLevel(n);
		meGameController.ChangeState(meGameController.GameState.TutorialIngame);
	}

	[Fact]
	public void FirstLevelTutorialLeadsFromPlateToTandoorToTableThenStartsTheLevel()
	{
		StartGame();
		TutorialLevel(1);
		meItem dish = LevelConfigure.getInstance.getItemUnlockingInLevel();
		GameObject[] steps = Kitchen(dish);
		Events.onCustomerAppear();

		// As closing the dish's intro does (meGameController.OnProcessClose).
		meTutorialHandler.onTutorialStart();
		TutorialController.Instance.CalculateObjects(new iObjects { item = dish });
		UItutorial tutorial = Root.tutorial;
		Assert.Equal(steps, tutorial.arryObjects);
		Assert.True(tutorial.root.activeSelf);
		Assert.Equal("Tap to pick Paneer...", tutorial.txDialog.text);
		meTutorialHandler.onProcessComplete();
		Assert.Equal("Tap to place on Tandoor...", tutorial.txDialog.text);
		meTutorialHandler.onProcessComplete();
		Assert.Equal("Tap the customer's order to serve.", tutorial.txDialog.text);
		meTutorialHandler.onProcessComplete();
		Assert.False(tutorial.root.activeSelf);
		Assert.Equal(meGameController.GameState.InGame, meGameController.controller.gameState);
	}

	[Fact]
	public void PastTheFirstLevelTheTableIsAStepForTheServeAndOneForTheCoins()
	{
		StartGame();
		TutorialLevel(2);
		meItem dish = LevelConfigure.getItemByID(6);
		GameObject[] steps = Kitchen(dish);
		Events.onCustomerAppear();

		TutorialController.Instance.CalculateObjects(new iObjects { item = dish });
		UItutorial tutorial = Root.tutorial;
		Assert.Equal(steps.Append(steps[2]), tutorial.arryObjects);
		for (int i = 0; i < 3; i++) meTutorialHandler.onProcessComplete();
		Assert.True(tutorial.root.activeSelf);
		steps[2].GetComponent<meCustomerLocation>().EnableCoins(false, 0f);
		Assert.Equal("Served! Now collect the coins and vacate the seat for the next customer!", tutorial.txDialog.text);
		meTutorialHandler.onProcessComplete();
		Assert.False(tutorial.root.activeSelf);
	}

	[Fact]
	public void TapAndHoldTutorialPointsAtTheOrderUntilItIsHeld()
	{
		StartGame();
		TutorialLevel(3);
		Kitchen(LevelConfigure.getItemByID(6));
		Events.onCustomerAppear();

		TutorialController.Instance.StartTapAndHoldTutorial();
		UItutorial tutorial = Root.tutorial;
		Assert.True(tutorial.root.activeSelf);
		Assert.True(tutorial.tapAndHoldSlider.activeSelf);
		Assert.Equal("Tap and hold on the order to remember it's recipe.", tutorial.txDialog.text);
		TutorialController.Instance.hideTapAndHoldTutorial();
		Assert.False(tutorial.root.activeSelf);
		Assert.False(tutorial.tapAndHoldSlider.activeSelf);
		Assert.True(Player.isTapAndHoldTuorialfinished);
		Assert.Equal(meGameController.GameState.InGame, meGameController.controller.gameState);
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
