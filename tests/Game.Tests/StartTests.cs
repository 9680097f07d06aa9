using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartShowsHomeScreenWithPlayersCurrency()
	{
		StartGame(5f);

		Assert.True(Root.homeScreen.root.activeSelf);
		Assert.False(Root.splash.root.activeSelf);
		Assert.Equal(Player._coins.ToString(), Root.hud.worldHud.txCoins.text);
		Assert.Equal(Player._gems.ToString(), Root.hud.worldHud.txGems.text);
	}
}
