using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// Jobs 17 (tutorials) and 25 (story).
public class TutorialTests : GameTest
{
	/// Taps the button the tutorial points at.
	static void TapPointed(int step = 0)
	{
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
		TapPointed();
		Assert.True(Root.cuisineScreen.root.activeSelf);
		Assert.Equal("Tap Northern Delight to start cooking!", tutorial.txDialog.text);
		TapPointed();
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
		Player.CuisinData[0].listUiTutorialID.Clear();
		StartGame(6f);
		global::Kitchen.Load();
		Player._coins = 1000;
		Root.levelSelect.OnMarket();
		Engine.RunSeconds(1f);
		Assert.Equal("Open the appliances.", Root.tutorial.txDialog.text);
		TapPointed();
		Assert.Equal("Upgrade the tandoor.", Root.tutorial.txDialog.text);
		UIUpgradeCard tandoor = Root.market.AppliancesCards.Single(c => c.gameObject.activeSelf && c.txName.text == "Tandoor");
		Assert.Same(tandoor.btButton.gameObject, Root.tutorial.arryObjects[1]);
		TapPointed(1);
		Assert.Equal(800, Player._coins);
		Assert.Contains(2, meGameController.CuisineInfo.listUiTutorialID);
		TapPointed(2);
		Assert.False(Root.tutorial.root.activeSelf);
		Assert.False(Root.market.root.activeSelf);

		tandoor.btButton.onClick.Invoke();
		Assert.Equal(300, Player._coins);
		Assert.Equal(2, meGameController.controller.GetApplianceUpgrade(1).upgradeLevel);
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
	public void TapAndHoldTutorialOnLevelThreeEndsWhenTheCustomerIsHeld()
	{
		MenuTests.ReturningPlayer(3, 3);
		Player.CuisinData[0].totalLevelPlayed = 2;
		StartGame(6f);
		global::Kitchen.Load().Play(3);
		Engine.RunSeconds(6f);
		UItutorial tutorial = Root.tutorial;
		Assert.True(tutorial.root.activeSelf);
		Assert.True(tutorial.tapAndHoldSlider.activeSelf);
		Assert.Equal("Tap and hold on the order to remember it's recipe.", tutorial.txDialog.text);

		Object.FindObjectOfType<meCustomer>().PointerDown();
		Engine.RunSeconds(1.5f);
		Assert.False(tutorial.root.activeSelf);
		Assert.False(tutorial.tapAndHoldSlider.activeSelf);
		Assert.True(Player.isTapAndHoldTuorialfinished);
		Assert.True(Root.popups.foodProcess.root.activeSelf);
	}

	[Fact]
	public void PowerUpTutorialOpensOnLevelSelectUntilItsGemsAreClaimed()
	{
		MenuTests.ReturningPlayer(3, 3);
		Player.CuisinData[0].isPowerupSelectionTutorialFinished = false;
		StartGame(6f);
		global::Kitchen.Load();
		Engine.RunSeconds(1f);
		int gems = Player._gems;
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

	[Fact]
	public void StoryPlaysOnceThenTheHomeScreenOpens()
	{
		StartGame(6f);
		Player.isStoryPlayed = false;

		Root.OnStartMenuPlayButton();
		Engine.RunSeconds(2.5f);
		Assert.True(Root.storyTextPanel.activeSelf);
		Assert.False(Root.backGround.activeSelf);
		Assert.Equal("A small kitchen opens its doors.", meMainStory.Instance.story.txStory.text);
		Engine.RunSeconds(7f);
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
		Player.isStoryPlayed = false;
		int completions = 0;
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

		pStory.CheckForPStory(PStoryType.CusineStart);
		Assert.False(pStory.root.activeSelf);
	}

	[Fact]
	public void LevelStoryPageShowsOnlyAfterItsOwnLevel()
	{
		StartGame();
		UIProgressiveStoryController pStory = Root.progressiveStory;
		LevelConfigure.getInstance.currentLevel.levelNumber = 11;
		pStory.CheckForPStory(PStoryType.LevlComplete);
		Assert.False(pStory.root.activeSelf);
		LevelConfigure.getInstance.currentLevel.levelNumber = 12;
		pStory.CheckForPStory(PStoryType.LevlComplete);
		Assert.True(pStory.root.activeSelf);
		Assert.Equal("A full day in the Northern kitchen: word of your cooking is spreading.", pStory.txStory.text);
	}
}
