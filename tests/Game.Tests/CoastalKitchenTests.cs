using System.Linq;
using UnityEngine;
using Xunit;

/// Levels played in the Coastal kitchen, reached through its card: fish on the tawa and the warming line,
/// the soups and their tutorial, the sauce dips and the salad topping.
public class CoastalKitchenTests : GameTest
{
	/// The game started for a player who has opened the Coastal cuisine and won its first levels, with the
	/// Coastal card chosen.
	Kitchen Open(int levelsWon)
	{
		StartGame(5f);
		PlayerData.CuisineData coastal = Player.CuisinData[2];
		coastal.isCuisineIntroduced = true;
		for (int i = 1; i <= levelsWon; i++) coastal.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		coastal.totalLevelPlayed = levelsWon;
		Kitchen kitchen = Kitchen.Load(3);
		Engine.RunSeconds(1.5f);
		return kitchen;
	}

	static T Find<T>(string name = null) where T : Component
	{
		return Object.FindObjectsOfType<T>().First(part => name == null || part.name == name);
	}

	/// From the start the Coastal card loads its kitchen; a fish from its plate is fried on
	/// the tawa, kept on the warming line, taken back and served to the customer who ordered it, who pays.
	[Fact]
	public void FishFriedOnTheTawaIsKeptWarmThenServedAndPaid()
	{
		Kitchen k = Open(2);
		Assert.Equal("CoastalKitchen", meSectionGeomatry.geomatry.name);
		k.Play(1);
		k.Tap(k.plates[0]);
		k.Tap(Find<meTawa>());
		Engine.RunSeconds(4f);
		k.Tap(Find<meTawa>());
		k.Tap(Find<meWarming>());
		Assert.Empty(k.Held);
		k.Tap(Find<meWarming>());
		Assert.Equal("Fish Fry", k.Seat.getCustomer().getItem().itemName);
		k.Tap(k.table);
		Assert.Equal(12, k.table.coins);
		Assert.Empty(k.Held);
	}

	/// Level 5 brings the prawn soup, with the crab soup's pot open since level 4: the tutorial leads from
	/// the prawn soup's raw item, on a plate though no dish names it, to the prawn soup's own pot.
	[Fact]
	public void PrawnSoupTutorialLeadsFromItsPlateToItsOwnPot()
	{
		Kitchen k = Open(4);
		k.Play(5);
		Engine.RunSeconds(8f);
		Assert.Equal("Prawn Soup", Root.popups.foodProcess.headerText.text);
		Root.popups.foodProcess.OnCloseButton();
		Assert.Equal(new[] { k.plates[2].gameObject, Find<meSoup>("PrawnSoupStation").gameObject, k.table.gameObject, k.table.gameObject },
			Root.tutorial.arryObjects);
		Assert.Equal("Prawn Soup", k.plates[2].GetComponentInChildren<meFoodItem>().foodItem.rawItemName);
	}

	/// A customer who wants only a prawn soup shows its recipe when held; the soup made in its pot from
	/// the plate's raw item is served from the hand and paid at the prawn soup's price.
	[Fact]
	public void SoupCustomerShowsTheRecipeOfTheSoupAndPaysItsPrice()
	{
		Kitchen k = Open(5);
		k.SelectLevel(5);
		LevelConfigure.Level level = LevelConfigure.getInstance.currentLevel;
		level.onlyCrabSoop = 0;
		level.crabSoopWithFood = 0;
		level.onlyPrawnSoop = level.totalNumberOfCustomersToServe;
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(5f);
		k.Player.OnPress(k.Seat.getCustomer().gameObject);
		Engine.RunSeconds(0.6f);
		Assert.Equal("Prawn Soup", Root.popups.foodProcess.headerText.text);
		Root.popups.foodProcess.OnCloseButton();

		meSoup pot = Find<meSoup>("PrawnSoupStation");
		k.Tap(k.plates.First(plate => plate.GetComponentInChildren<meFoodItem>().foodItem.rawItemName == "Prawn Soup"));
		k.Tap(pot);
		Engine.RunSeconds(3.5f);
		k.Tap(pot);
		Assert.Equal(0, k.Hands.GetComponentInChildren<meDrink>().pid);
		k.Tap(k.table);
		Assert.Equal(10, k.table.coins);
	}

	/// A Masala Fish ordered with salad takes the salad off the tawa, but is not served before its red
	/// sauce dip; dipped, it goes to a pot, then to the customer, who pays for the fish and the salad.
	[Fact]
	public void SaladDoesNotSpareAMasalaFishItsDip()
	{
		Kitchen k = Open(6);
		meGameController.CuisineInfo.listPIdsIntroduced.Add(6);
		k.SelectLevel(2);
		LevelConfigure.getInstance.configuredItems.ForEach(order => { order.item = LevelConfigure.getItemByID(4); order.coastal_AddOn = 1; });
		Root.preLevelSelect.OnPlayButton();
		Engine.RunSeconds(5f);
		k.Tap(k.plates[0]);
		k.Tap(Find<meTawa>());
		Engine.RunSeconds(3.5f);
		k.Tap(Find<meTawa>());
		k.Tap(Find<meSaladAndRiceStation>("SaladStation"));
		k.Tap(k.table);
		Assert.Equal(0, k.table.coins);
		Assert.Equal(new[] { 1, 6 }, new[] { k.Held[0].coastal_AddOn, k.Held[0].nextPID });

		k.Tap(Find<meDipping>("RedSauceStation"));
		Engine.RunSeconds(2.5f);
		k.Tap(Object.FindObjectsOfType<meDippingContainer>().First(pot => pot.getItem() != null));
		k.Tap(k.table);
		Assert.Equal(17, k.table.coins);
	}

	/// Level 8 brings the salad: its station opens, the recipe of the tutorial's order shows the salad,
	/// and the tutorial leads through the salad station.
	[Fact]
	public void SaladTutorialShowsTheSaladAndLeadsThroughItsStation()
	{
		Kitchen k = Open(7);
		k.Play(8);
		Engine.RunSeconds(8f);
		Assert.True(Root.popups.foodProcess.OrderLayerOne.coastalAddonObject[0].activeSelf);
		Root.popups.foodProcess.OnCloseButton();
		var salad = Find<meSaladAndRiceStation>("SaladStation");
		Assert.True(salad.GetComponent<BoxCollider>().enabled);
		Assert.Contains(salad.gameObject, Root.tutorial.arryObjects);
	}
}
