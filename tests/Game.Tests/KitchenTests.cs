using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class KitchenTests : GameTest
{
	[Fact]
	public void Explore()
	{
		StartGame(5f);
		foreach (var t in new Type[]{typeof(meAudioController), typeof(meCustomerGenerator), typeof(meVFXController), typeof(mePowerUpController), typeof(UIFeedback), typeof(TapAndHoldProgressBar), typeof(meSectionGeomatry), typeof(meKitchenControllerBase), typeof(PlayerController), typeof(meContainer), typeof(AssignTask), typeof(dcOperationManager), typeof(UIFoodProcess), typeof(meTutorialHandler), typeof(meCoastalAdons)})
			Console.WriteLine("EXPLORE " + t.Name + " " + (UnityEngine.Object.FindObjectOfType(t) != null));
		Console.WriteLine("EXPLORE player " + (meLevelController.instance.PlayerObject != null));
	}
}
