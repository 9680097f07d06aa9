/*
 * Checks the first screen after six simulated seconds: splash and loading gone, home screen naming
 * Northern level 1, and HUD coin, gem and supply texts matching the player's stored amounts.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartShowsHomeScreenWithCurrentCuisineAndPlayersCurrency()
	{
		StartGame(6f);

		Assert.True(Root.homeScreen.root.activeSelf);
		Assert.False(Root.splash.root.activeSelf);
		Assert.False(Root.splash.LoadiingScreen.activeSelf);
		Assert.Equal("Northern Delight | Lvl 1", Root.homeScreen.cuisineName.text);
		Assert.Equal(Player._coins.ToString(), Root.hud.worldHud.txCoins.text);
		Assert.Equal(Player._gems.ToString(), Root.hud.worldHud.txGems.text);
		Assert.Equal(Player._supplies.ToString(), Root.hud.worldHud.txSupplies.text);
	}
}
