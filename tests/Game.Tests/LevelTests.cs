using System;
using UnityEngine;
using Xunit;

/// The level definitions: each card the level select offers, and the event's seven levels.
public class LevelTests : GameTest
{
	[Fact]
	public void EveryLevelTheGameOpensLoadsWithAnOrderForEachDiner()
	{
		StartGame();
		LevelConfigure levels = LevelConfigure.getInstance;
		foreach (EnumCusine cuisine in Enum.GetValues(typeof(EnumCusine)))
		{
			meGameController.CurrentCusine = cuisine;
			// As the cuisine's kitchen does when it starts.
			levels.AddItemsToList();
			// The event gives its last gift at level 7.
			int last = cuisine == EnumCusine.SpecialEventCuisine ? 7 : (Root.levelSelect.MaxDays + 1) * 12;
			for (int level = 1; level <= last; level++)
			{
				levels.LoadLevel(level);
				levels.SetDrinksProbability(levels.currentLevel.totalNumberOfCustomersToServe, 0, 0);
				// A diner served only a drink, a soup or momos takes none of the level's orders.
				int diners = levels.drinksList.FindAll(d => !(d.isOnlyDrink || d.isOnlyCrabSoup || d.isOnlyPrawnSoup
					|| d.isChickenChillyOnly || d.isChickenSoyaOnly || d.isVegChillyOnly || d.isVegSoyaOnly)).Count;
				Assert.Equal((cuisine, level, diners), (cuisine, levels.currentLevel.levelNumber, levels.configuredItems.Count));
			}
		}
	}
}
