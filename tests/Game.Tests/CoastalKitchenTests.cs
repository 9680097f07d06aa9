using System.Linq;
using UnityEngine;
using Xunit;

/// Levels played in the Coastal kitchen, reached through its card: fish on the tawa, prawns in the fryer,
/// the sauce dips, the soups, the toppings and the warming line.
public class CoastalKitchenTests : GameTest
{
	/// The game started for a player who has opened the Coastal cuisine and won its first levels, with
	/// the Coastal card chosen.
	static Kitchen Open(int levelsWon = 2)
	{
		FirstScene.Load();
		Engine.RunSeconds(5f);
		PlayerData.CuisineData coastal = Player.CuisinData[2];
		coastal.isCuisineIntroduced = true;
		for (int i = 1; i <= levelsWon; i++) coastal.levels.Add(new PlayerData.Level { levelNumber = i, levelStars = 3 });
		coastal.totalLevelPlayed = levelsWon;
		Kitchen kitchen = Kitchen.Load(3);
		Engine.RunSeconds(1.5f);
		return kitchen;
	}

	static T Find<T>() where T : Component { return Object.FindObjectOfType<T>(); }

	/// Job 6 and 7: from the start the Coastal card loads its kitchen; a fish from its plate is fried on
	/// the tawa and served to the customer who ordered it, who pays.
	[Fact]
	public void FishFriedOnTheTawaIsServedAndPaid()
	{
		Kitchen k = Open();
		Assert.Equal("CoastalKitchen", meSectionGeomatry.geomatry.name);
		k.Play(1);
		k.Tap(k.plates[0]);
		k.Tap(Find<meTawa>());
		Engine.RunSeconds(4f);
		k.Tap(Find<meTawa>());
		Assert.Equal("Fish Fry", k.Seat.getCustomer().getItem().itemName);
		k.Tap(k.table);
		Assert.Equal(12, k.table.coins);
		Assert.Empty(k.Hands.GetComponentsInChildren<meFoodItem>());
	}
}
