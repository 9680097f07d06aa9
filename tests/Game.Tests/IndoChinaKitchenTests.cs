using System.Linq;
using UnityEngine;
using Xunit;

/// The IndoChina kitchen reached through its card: the cookers fill their pots with rice or noodles, the mixers add
/// Manchurian gravy or Schezwan sauce, the wok cooks the dishes, and momos are steamed, sauced and served as the
/// customer's drink. Every action is a tap the player makes.
public class IndoChinaKitchenTests : GameTest
{
	Kitchen k;

	/// The IndoChina card chosen by a player who has the cuisine unlocked and has won its first levels.
	void Open(int levelsWon = 0)
	{
		StartGame(5f);
		PlayerData.CuisineData indo = Player.CuisinData[3];
		indo.isCuisineIntroduced = true;
		for (int i = 1; i <= levelsWon; i++) indo.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		indo.totalLevelPlayed = levelsWon;
		k = Kitchen.Load(4);
		Engine.RunSeconds(1.5f);
	}

	static T Station<T>(int process) where T : meStationBase
	{
		return Object.FindObjectsOfType<T>().Single(station => station.processID == process);
	}

	/// The first IndoChina level teaches the fried rice: raw rice, the rice cooker, the pot
	/// it filled, the wok, then the table; the dish is paid and once the coins are collected the level goes on.
	[Fact]
	public void FirstLevelLeadsFromRiceCookerToItsPotToTheWokAndThePaidFriedRice()
	{
		Open();
		k.Play(1);
		Engine.RunSeconds(8f);
		Root.popups.foodProcess.OnCloseButton();
		meAuto cooker = Station<meAuto>(3);
		meAutoContainer pot = Object.FindObjectsOfType<meAutoContainer>().Single(p => p.processID == 3);
		meKadhai wok = Station<meKadhai>(2);
		Assert.Equal(new[] { k.plates[0].gameObject, cooker.gameObject, pot.gameObject, wok.gameObject, k.table.gameObject }, Root.tutorial.arryObjects);

		k.Tap(k.plates[0]);
		k.Tap(cooker);
		Engine.RunSeconds(1.5f);
		Assert.False(pot.isEmpty);
		k.Tap(pot);
		Assert.Equal(meFoodItem.processState.WITHRICE, k.Held.Single().pTextureState);
		k.Tap(wok);
		Engine.RunSeconds(1.5f);
		k.Tap(wok);
		Assert.Equal(meFoodItem.iStates.COOKED, k.Held.Single().currentFoodState);
		Assert.Equal("Tap the customer's order to serve.", Root.tutorial.txDialog.text);

		k.Tap(k.table);
		Assert.Equal(8, k.table.coins);
		Engine.RunSeconds(1.5f);
		k.Tap(k.table);
		Assert.False(Root.tutorial.root.activeSelf);
		Assert.Equal(meGameController.GameState.InGame, meGameController.controller.gameState);
	}

	/// Chicken chilly momos steamed and then sauced become the momo the customers order as their drink
	/// (id 0); they are served to the customer who wants them and paid at the momo's price.
	[Fact]
	public void MomosSteamedThenSaucedAreServedAsTheOrderedDrink()
	{
		Open(8);
		meGameController.CuisineInfo.listPIdsIntroduced.AddRange(new[] { 7, 8 });
		meGameController.CuisineInfo.rawItemIds.Add(8);
		k.SelectLevel(2);
		LevelConfigure.Level level = LevelConfigure.getInstance.currentLevel;
		level.chikenChillyMomoWithoutFood = level.totalNumberOfCustomersToServe;
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(5f);

		k.Tap(k.plates[0]);
		k.Tap(Station<meMomo>(7));
		Engine.RunSeconds(3.2f);
		k.Tap(Station<meMomo>(7));
		Assert.Equal(8, k.Held.Single().nextPID);
		k.Tap(Station<meSauce>(8));
		Assert.Equal(0, k.Held.Single()._indoChinaDrinkId);
		Assert.Equal(-1, k.Held.Single().nextPID);

		k.Tap(k.table);
		Assert.Equal(12, k.table.coins);
		Assert.False(k.Seat.getCustomer().isCustomerWantsaDrink());
	}

	/// Raw chicken mixed with Manchurian gravy cooks on the wok and pays the chicken and the gravy; raw
	/// chicken put straight on the wok is the chilli chicken.
	[Fact]
	public void ManchurianIsMixedThenCookedOnTheWokAndPaysItsGravy()
	{
		Open(8);
		meGameController.CuisineInfo.listPIdsIntroduced.Add(5);
		meGameController.CuisineInfo.rawItemIds.Add(1);
		k.SelectLevel(2);
		foreach (iObjects order in LevelConfigure.getInstance.configuredItems) order.item = LevelConfigure.getItemByID(5);
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(5f);
		meKadhai wok = Station<meKadhai>(2);

		k.Tap(k.plates[0]);
		k.Tap(Station<meMixing>(5));
		Assert.Equal(meFoodItem.processState.MANCHURIANMIXED, k.Held.Single().pTextureState);
		k.Tap(wok);
		Engine.RunSeconds(3.2f);
		k.Tap(wok);
		Assert.Equal(meFoodItem.iStates.COOKED, k.Held.Single().currentFoodState);
		k.Tap(k.table);
		Assert.Equal(17, k.table.coins);

		k.Tap(k.plates[0]);
		k.Tap(wok);
		Engine.RunSeconds(3.2f);
		k.Tap(wok);
		Assert.Equal("Chilli Chicken", k.Held.Single(dish => dish.isCooked()).foodItem.itemName);
	}
}
