using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	[Fact]
	public void Probe()
	{
		StartGame(8f);
		System.Console.WriteLine("PROBE tut=" + Root.tutorial.root.activeSelf + " ui=" + Root.tutorial.isInUITutorial() + " pstory=" + Root.progressiveStory.root.activeSelf + " ctut=" + Root.uiCustomTutorial.root.activeSelf+ " dc=" + Root.dailyChallenges.root.activeSelf + " slider=" + Root.tutorial.tapAndHoldSlider.activeSelf + " story=" + (meMainStory.Instance.story != null) + " lvl=" + (LevelConfigure.getInstance.currentLevel != null));
	}
}
