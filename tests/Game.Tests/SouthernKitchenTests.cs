using System.Linq;
using UnityEngine;
using Xunit;

/// The Southern kitchen: reached after the Northern one in the same session, its idli served; the dosa and
/// appam cooked from their batter pairs, and the chutney topping the dish that asks for it.
public class SouthernKitchenTests : GameTest
{
	/// The Southern card chosen by a player who has won the levels before this one and has seen dosa and
	/// appam, then this level chosen.
	Kitchen Open(int level)
	{
		StartGame(5f);
		Kitchen k = Kitchen.Load(2);
		PlayerData.CuisineData south = meGameController.CuisineInfo;
		for (int i = 1; i < level; i++) south.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		south.totalLevelPlayed = level - 1;
		south.rawItemIds.AddRange(new[] { 1, 2 });
		south.listPIdsIntroduced.AddRange(new[] { 2, 3 });
		k.SelectLevel(level);
		return k;
	}

	/// A player who has won the first five Northern levels (15 stars open Southern) chooses
	/// the Northern card, goes back home, then chooses the Southern card; its first level's idli tutorial
	/// is followed by taps, and the idli served is paid with its tip.
	[Fact]
	public void SouthernChosenAfterNorthernInOneSessionServesIdliAndIsPaid()
	{
		StartGame(6f);
		for (int i = 1; i <= 5; i++) meGameController.CuisineInfo.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		Player.iCurrentStars[0] = 15;
		Root.homeScreen.SelectCuisineButton();
		Kitchen.Load(1);
		Assert.Equal("NorthernKitchen", meSectionGeomatry.geomatry.name);
		Root.levelSelect.OnClose();
		Root.cuisineScreen.BackButton();
		Engine.RunSeconds(0.5f);
		Assert.True(Root.homeScreen.root.activeSelf);
		Root.homeScreen.SelectCuisineButton();
		Engine.RunSeconds(1f);
		Assert.True(Root.cuisineScreen.card[1].btn.interactable);
		Kitchen k = Kitchen.Load(2);
		Assert.Equal("SouthernKitchen", meSectionGeomatry.geomatry.name);

		k.Play(1);
		Engine.RunSeconds(7f);
		Assert.Equal("Idli", Root.popups.foodProcess.headerText.text);
		Root.popups.foodProcess.OnCloseButton();
		k.Tap(k.Plate(0));
		meIdli idli = Object.FindObjectOfType<meIdli>();
		k.Tap(idli);
		Engine.RunSeconds(2f);
		k.Tap(idli);
		k.Tap(k.table);
		Assert.Equal(8, k.table.coins);
		Engine.RunSeconds(1.5f);
		k.Tap(k.table);
		Assert.Equal(10, MeCoinCounter.getCurrentCoins());
		Assert.Equal(meGameController.GameState.InGame, meGameController.controller.gameState);
	}

	/// The level that brings the plain dosa: its recipe shows, the tutorial leads from the batter's plate to
	/// the dosa (spread and cooked there as one step) and the table. The plate gives the dosa and the batter
	/// it depends on; both go on the dosa, only the dosa comes off it.
	[Fact]
	public void PlainDosaIsCookedFromItsBatterPairAsItsTutorialLeads()
	{
		Kitchen k = Open(4);
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(10f);
		Assert.Equal("Plain Dosa", Root.popups.foodProcess.headerText.text);
		Root.popups.foodProcess.OnCloseButton();
		meDosa dosa = Object.FindObjectOfType<meDosa>();
		Assert.Equal(new[] { k.Plate(1).gameObject, dosa.gameObject, k.table.gameObject, k.table.gameObject }, Root.tutorial.arryObjects);

		k.Tap(k.Plate(1));
		Assert.Equal(new[] { "Plain Dosa", "Dosa Batter" }, k.Held.Select(f => f.foodItem.itemName));
		k.Tap(dosa);
		Assert.Empty(k.Held);
		Engine.RunSeconds(2f);
		Assert.Equal(meFoodItem.iStates.COOKED, dosa.getObjFromStation(true).Single().currentFoodState);
		k.Tap(dosa);
		Assert.Equal("Tap the customer's order to serve.", Root.tutorial.txDialog.text);
		k.Tap(k.table);
		Assert.Equal(10, k.table.coins);
	}

	/// The level that brings the idli with chatni: the tutorial leads from the plate to the idli, the chutney
	/// station and the table. The chutney tops the cooked idli in the hand, which can then be served. Later
	/// in the level the appam cooks from its batter pair as the dosa does.
	[Fact]
	public void ChutneyTopsTheIdliWithChatniAndTheAppamCooksFromItsPair()
	{
		Kitchen k = Open(10);
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(10f);
		Root.popups.foodProcess.OnCloseButton();
		meIdli idli = Object.FindObjectOfType<meIdli>();
		meChatniStation chatni = Object.FindObjectOfType<meChatniStation>();
		Assert.Equal(new[] { k.Plate(0).gameObject, idli.gameObject, chatni.gameObject, k.table.gameObject, k.table.gameObject }, Root.tutorial.arryObjects);

		k.Tap(k.Plate(0));
		k.Tap(idli);
		Engine.RunSeconds(2f);
		k.Tap(idli);
		meFoodItem dish = k.Held.Single();
		Assert.Equal(9, dish.nextPID);
		k.Tap(chatni);
		Assert.True(dish.hasAddOn);
		Assert.Equal(-1, dish.nextPID);
		k.Tap(k.table);
		Assert.Equal(8, k.table.coins);
		Engine.RunSeconds(1.5f);
		k.Tap(k.table);
		Assert.Equal(meGameController.GameState.InGame, meGameController.controller.gameState);

		meAppam appam = Object.FindObjectOfType<meAppam>();
		k.Tap(k.Plate(2));
		k.Tap(appam);
		Engine.RunSeconds(3.5f);
		meFoodItem cooked = appam.getObjFromStation(true).Single();
		Assert.Equal("Appam", cooked.foodItem.itemName);
		Assert.Equal(meFoodItem.iStates.COOKED, cooked.currentFoodState);
	}
}
