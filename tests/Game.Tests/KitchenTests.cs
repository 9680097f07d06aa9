using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// A level played in the Northern kitchen: customers and their orders, cooking at the stations, serving
/// and collecting the pay, power-ups and the recipe popup. Every action is a tap the player makes.
public class KitchenTests : GameTest
{
	/// The game started for a player who has won the first levels (so no tutorial runs), with the kitchen
	/// loaded.
	Kitchen Open(int levelsWon = 3)
	{
		StartGame(5f);
		PlayerData.CuisineData northern = meGameController.CuisineInfo;
		for (int i = 1; i <= levelsWon; i++) northern.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		northern.totalLevelPlayed = levelsWon;
		northern.isBurnTutorialFinish = true;
		Kitchen kitchen = Kitchen.Load();
		Engine.RunSeconds(1.5f);
		return kitchen;
	}

	/// Customers come one after another to the table and order; unserved, they lose patience and
	/// leave angry, and once nobody is left the level ends on the result screen.
	[Fact]
	public void UnservedCustomersLeaveAngryAndTheLevelEnds()
	{
		Kitchen k = Open();
		// Customers who wait only 3 s (the kitchen's customer kinds share one prefab).
		k.generator.customerPrefabs[0].GetComponent<meCustomer>().cutomerCuisineSpecificValues[0].customerWaitTime = 3f;
		k.Play(1);
		Engine.RunSeconds(4.6f);

		meCustomer first = k.Seat.getCustomer();
		Assert.Equal("Paneer Tikka", first.getItem().itemName);
		Assert.True(k.table.tableObject.root.activeSelf);
		Assert.Equal(" 3", Root.hud.ingameHud.customerCount.text);
		Assert.Equal("01:29", Root.hud.ingameHud.timerText.text);

		Engine.RunSeconds(3.5f);
		Assert.True(k.generator.customerGoneAngry);
		Assert.NotSame(first, k.Seat.getCustomer());

		Engine.RunSeconds(15f);
		Assert.Equal(4, k.generator.TotalCustomersApper);
		Assert.Equal(0, k.generator.TotalServedCustomers);
		Assert.Equal(meGameController.GameState.End, meGameController.controller.gameState);
		Assert.True(Root.resultScreen.root.activeSelf);
	}

	/// In one session each cuisine's card in turn loads its own kitchen, whose level's first
	/// customer sits and orders one of the cuisine's dishes; the level ends and home is one tap away.
	[Fact]
	public void EachCuisineInTurnLoadsItsKitchenWhereACustomerOrders()
	{
		StartGame(5f);
		foreach (PlayerData.CuisineData cuisine in Player.CuisinData.Take(4))
		{
			cuisine.isCuisineIntroduced = true;
			for (int i = 1; i <= 3; i++) cuisine.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
			cuisine.totalLevelPlayed = 3;
		}
		for (int card = 1; card <= 4; card++)
		{
			Root.homeScreen.SelectCuisineButton();
			Engine.RunSeconds(1f);
			Kitchen k = Kitchen.Load(card);
			Assert.Equal(DataConst.getPrefabpath((EnumCusine)card), "Kitchens/" + meSectionGeomatry.geomatry.name);
			k.Play(2);
			Engine.RunSeconds(8f);
			Assert.Contains(Object.FindObjectsOfType<meSeat>(), seat => seat.getCustomer() != null && seat.getCustomer().getItem() != null);
			meGameController.controller.ReportTimeOver();
			Engine.RunSeconds(2f);
			Root.resultScreen.onHomeButtonPressed();
			Engine.RunSeconds(1f);
			Assert.True(Root.homeScreen.root.activeSelf);
		}
	}

	/// A raw item from its plate cooks on the tandoor, burns when left there, and is taken back.
	[Fact]
	public void FoodLeftOnTheTandoorCooksThenBurns()
	{
		Kitchen k = Open();
		k.Play(1);
		k.Tap(k.plates[0]);
		k.Tap(k.tandoor);
		Assert.Empty(k.Held);

		Engine.RunSeconds(3f);
		Assert.Equal(meFoodItem.iStates.COOKED, k.tandoor.item.currentFoodState);
		Assert.Equal(-1, k.tandoor.item.nextPID);
		Engine.RunSeconds(2f);
		Assert.Equal(meFoodItem.iStates.BURENED, k.tandoor.item.currentFoodState);
		Assert.Equal(1, meAnalyticsManager.Instance.ItemBurenCount);

		k.Tap(k.tandoor);
		Assert.Equal(meFoodItem.iStates.BURENED, k.Held.Single().currentFoodState);
		Assert.Null(k.tandoor.item);
	}

	/// Onion is chopped on the board, goes to the chopped-food pot, and from there to the hand.
	[Fact]
	public void ChoppedOnionGoesToThePotThenTheHand()
	{
		Kitchen k = Open(9);
		meGameController.CuisineInfo.listPIdsIntroduced.Add((int)DataConst.enNorthenAppliance.Chopping);
		meGameController.CuisineInfo.rawItemIds.Add(4);
		k.Play(1);
		k.Tap(k.plates[0]);
		Assert.Equal("Onion Pakora", k.Held.Single().foodItem.itemName);

		k.Tap(k.chopper);
		// A second onion brought while the board chops stays raw in the hand.
		k.Tap(k.plates[0]);
		k.Tap(k.chopper);
		Engine.RunSeconds(2.1f);
		Assert.Equal(meFoodItem.processState.CHOPPED, k.pot.getItem().pTextureState);
		Assert.Equal(meFoodItem.processState.RAW, k.Held.Single().pTextureState);
		k.Tap(k.bin);

		k.Tap(k.pot);
		meFoodItem onion = k.Held.Single();
		Assert.Equal(meFoodItem.processState.CHOPPED, onion.pTextureState);
		Assert.Equal(5, onion.nextPID);
		Assert.Null(k.pot.getItem());
	}

	/// The bin takes the worst item in the hands first (burnt before raw) and charges its wastage.
	[Fact]
	public void TheBinTakesTheBurntItemFirstAndChargesItsWaste()
	{
		Kitchen k = Open();
		k.Play(1);
		k.Tap(k.plates[0]);
		k.Tap(k.tandoor);
		Engine.RunSeconds(5f);
		k.Tap(k.tandoor);
		k.Tap(k.plates[0]);

		k.Tap(k.bin);
		Assert.Equal(meFoodItem.iStates.NONE, k.Held.Single().currentFoodState);
		Engine.RunSeconds(0.2f);
		Assert.Equal("-2", UIFeedback.Instance.textWithCoin.text);
		Assert.Equal(1, Root.resultScreen.foodTrashCount);
		Assert.Equal(-2, Root.resultScreen.foodTrashAmount);
	}

	/// A cooked dish served to the waiting customer is eaten and paid for; the pile with the tip
	/// shows on the table, and a tap collects it into the level's coins.
	[Fact]
	public void ServedDishIsPaidAndCollected()
	{
		Kitchen k = Open();
		k.Play(1);
		Engine.RunSeconds(4f);
		k.CookAndServe();
		meCustomer customer = k.Seat.getCustomer();
		Assert.Equal(12, k.table.coins);
		Assert.Empty(k.Held);
		Engine.RunSeconds(1.5f);
		Assert.True(k.table.isCoinAvailable());
		Assert.Equal("2", k.table.tipText.text);

		k.Tap(k.table);
		Assert.Equal(14, MeCoinCounter.getCurrentCoins());
		Assert.Equal(2, MeCoinCounter.getCurrentTips());
		Assert.Equal("14", UIFeedback.Instance.feedbackObject[0].GetComponent<Text>().text);
		Assert.Equal(1, k.generator.TotalServedCustomers);
		Engine.RunSeconds(1f);
		Assert.True(customer == null);
		Assert.NotNull(k.Seat.getCustomer());
	}

	/// A customer who only wants a drink (in a level of drinks only) is served a glass from the
	/// dispenser and pays for it; a dispenser switched off and on again still fills glasses.
	[Fact]
	public void ServedDrinkIsPaid()
	{
		Kitchen k = Open(5);
		meGameController.CuisineInfo.isDrinkTutorialFinish = true;
		k.drinks.gameObject.SetActive(false);
		k.drinks.gameObject.SetActive(true);
		k.SelectLevel(6);
		LevelConfigure.Level level = LevelConfigure.getInstance.currentLevel;
		level.customerWithOnlyDrink = level.totalNumberOfCustomersToServe;
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(5f);
		Assert.True(k.Seat.getCustomer().isCustomerWantsaDrink());

		k.Tap(k.drinks);
		Assert.NotNull(k.Hands.GetComponentInChildren<meDrink>());
		k.Tap(k.table);
		Assert.Equal(5, k.table.coins);
		Assert.False(k.Seat.getCustomer().isCustomerWantsaDrink());
		Engine.RunSeconds(1.5f);
		Assert.True(k.table.isCoinAvailable());
	}

	/// The Northern dispenser opens at level 5 with its tutorial, whose glass fills, is picked
	/// and is served to the customer, whose pay is collected; the tutorial ends.
	[Fact]
	public void DrinkTutorialFillsAGlassThatIsServedAndEnds()
	{
		Kitchen k = Open(4);
		k.Play(5);
		Engine.RunSeconds(8f);
		Assert.True(Root.tutorial.root.activeSelf);
		Assert.NotNull(k.drinks.GetComponentInChildren<meDrink>());

		k.Tap(k.drinks);
		Assert.NotNull(k.Hands.GetComponentInChildren<meDrink>());
		k.Tap(k.table);
		Engine.RunSeconds(1.5f);
		k.Tap(k.table);
		Engine.RunSeconds(1f);
		Assert.False(Root.tutorial.root.activeSelf);
		Assert.True(meGameController.CuisineInfo.isDrinkTutorialFinish);
	}

	/// The pay collected at the second table is counted there, under that table's own label.
	[Fact]
	public void PayCollectedAtTheSecondTableIsShownThere()
	{
		Kitchen k = Open();
		k.Play(1);
		var second = meSectionGeomatry.geomatry.kitchenController.customerLocations[1].GetComponent<meCustomerLocation>();
		do Engine.RunFrames(1); while (second.tableRefPoint.GetComponent<meSeat>().getCustomer() == null);
		Engine.RunSeconds(1f);
		k.CookAndServe(second);
		Engine.RunSeconds(1.5f);
		k.Tap(second);
		Assert.Equal("14", UIFeedback.Instance.feedbackObject[1].GetComponent<Text>().text);
		Assert.Equal("", UIFeedback.Instance.feedbackObject[0].GetComponent<Text>().text);
	}

	/// The head start bought before the level counts down on the HUD before the customers come.
	[Fact]
	public void HeadStartCountsDownOnTheHud()
	{
		Kitchen k = Open(17);
		k.SelectLevel(18);
		UIPowerupSlot slot = new[] { Root.preLevelSelect.powerBlock, Root.preLevelSelect.powerBlock2, Root.preLevelSelect.powerBlock3 }
			.Single(s => s.powerUpData.typePower == EnumPowerUps.Head_Start);
		Player._gems = 100;
		slot.OnGemPurchase();
		slot.OnReadyButton();
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(6f);
		Assert.True(Root.hud.ingameHud.headStartPanel.activeSelf);
		Assert.StartsWith("00:1", Root.hud.ingameHud.headSrartTimerText.text);
		Engine.RunSeconds(15f);
		Assert.False(Root.hud.ingameHud.headStartPanel.activeSelf);
	}

	/// A power-up bought with gems on the pre-level screen is switched on when the level starts:
	/// the fast player walks 7.5 units a second instead of 5.
	[Fact]
	public void PowerUpBoughtBeforeTheLevelIsOnInTheLevel()
	{
		Kitchen k = Open();
		k.SelectLevel(3);
		UIPowerupSlot slot = Root.preLevelSelect.powerBlock2;
		Assert.Equal(EnumPowerUps.Fast_Priya, slot.powerUpData.typePower);
		slot.OnGemPurchase();
		slot.OnReadyButton();
		Assert.Equal(0, Player._gems);

		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(3.5f);
		k.Player.OnTap(k.bin.gameObject);
		Engine.RunSeconds(1f);
		Assert.InRange(k.Player.transform.position.x, 7f, 8f);
	}

	/// Holding a waiting customer opens the recipe of its order and pauses the game; a short tap
	/// does not.
	[Fact]
	public void LongPressOnACustomerShowsTheRecipe()
	{
		Kitchen k = Open();
		k.Play(1);
		Engine.RunSeconds(4.6f);
		GameObject customer = k.Seat.getCustomer().gameObject;

		k.Player.OnPress(customer);
		Engine.RunSeconds(0.2f);
		k.Player.OnRelease(customer);
		Engine.RunSeconds(0.5f);
		Assert.False(Root.popups.foodProcess.root.activeSelf);

		k.Player.OnPress(customer);
		Engine.RunSeconds(0.6f);
		Assert.True(Root.popups.foodProcess.root.activeSelf);
		Assert.Equal("Paneer Tikka", Root.popups.foodProcess.headerText.text);
		Assert.Equal(meGameController.GameState.Pause, meGameController.controller.gameState);
	}

	/// A tap on a customer who is eating does not keep them from leaving and paying.
	[Fact]
	public void TapOnAnEatingCustomerStillLetsThemPay()
	{
		Kitchen k = Open();
		k.Play(1);
		Engine.RunSeconds(4f);
		k.CookAndServe();

		GameObject customer = k.Seat.getCustomer().gameObject;
		k.Player.OnPress(customer);
		k.Player.OnRelease(customer);
		Engine.RunSeconds(1.5f);
		Assert.True(k.table.isCoinAvailable());
	}

	/// A Chicken Tikka Masala cooked on the tandoor, spiced on the masala mixer and taken
	/// from its spice pot is served and paid at the chicken's price.
	[Fact]
	public void MasalaDishFromTheSpicePotIsServedAndPaid()
	{
		Kitchen k = Open(17);
		meGameController.CuisineInfo.listPIdsIntroduced.Add((int)DataConst.enNorthenAppliance.Masala);
		meGameController.CuisineInfo.rawItemIds.Add(3);
		k.SelectLevel(1);
		LevelConfigure.getInstance.SetConfiguredItem(new List<LevelConfigure.LevelData> { new LevelConfigure.LevelData { itemID = 9, itemQuantity = 6 } });
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(5f);
		Assert.Equal("Chicken Tikka Masala", k.Seat.getCustomer().getItem().itemName);

		k.Tap(k.plates[0]);
		k.Tap(k.tandoor);
		Engine.RunSeconds(3f);
		k.Tap(k.tandoor);
		k.Tap(Object.FindObjectOfType<meMasalaMix>());
		Assert.Empty(k.Held);
		Engine.RunSeconds(2.5f);
		Transform pot = meSectionGeomatry.geomatry.kitchenController.spicesStoragePot[0].transform;
		k.Tap(pot);
		Assert.Equal(meFoodItem.processState.MASALA, k.Held.Single().pTextureState);
		k.Tap(k.table);
		Assert.Equal(15, k.table.coins);
	}

	/// The potato's forms cook where their process is: Aloo Paratha on the tawa, Samosa in the
	/// fryer; chopped onion is fried into Onion Pakora.
	[Fact]
	public void TawaAndFryerCookTheirDishes()
	{
		Kitchen k = Open(15);
		meGameController.CuisineInfo.listPIdsIntroduced.AddRange(new[] { 2, 4, 5 });
		meGameController.CuisineInfo.rawItemIds.AddRange(new[] { 1, 4 });
		k.Play(1);
		meTawa tawa = Object.FindObjectOfType<meTawa>();
		meFryer fryer = Object.FindObjectOfType<meFryer>();
		k.Tap(k.plates[0]);
		k.Tap(tawa);
		k.Tap(k.plates[0]);
		k.Tap(fryer);
		Engine.RunSeconds(3f);
		Assert.Equal(meFoodItem.iStates.COOKED, tawa.multipleItems.Single().currentFoodState);
		Assert.Equal("Samosa", fryer.item.foodItem.itemName);
		Assert.Equal(meFoodItem.iStates.COOKED, fryer.item.currentFoodState);
	}

	/// The first food burnt in the Northern kitchen leads to the bin; until it is thrown away
	/// the other stations take no taps.
	[Fact]
	public void FirstBurntFoodLeadsToTheBin()
	{
		Kitchen k = Open();
		meGameController.CuisineInfo.isBurnTutorialFinish = false;
		k.Play(1);
		k.Tap(k.plates[0]);
		k.Tap(k.tandoor);
		Engine.RunSeconds(5f);
		BoxCollider warming = Object.FindObjectOfType<meWarming>().GetComponent<BoxCollider>();
		Assert.Equal(new[] { k.tandoor.gameObject, k.bin.gameObject }, Root.tutorial.arryObjects);
		Assert.False(warming.enabled);

		k.Tap(k.tandoor);
		k.Tap(k.bin);
		Assert.True(meGameController.CuisineInfo.isBurnTutorialFinish);
		Assert.False(Root.tutorial.root.activeSelf);
		Assert.True(warming.enabled);
	}
}
