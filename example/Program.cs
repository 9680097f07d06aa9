// The start: loads the first scene, runs the frame loop so the splash, the loading screen and the
// home screen come up, prints what the game logs, and stops after a set number of frames.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "cooking-game");
		Directory.CreateDirectory(Application.persistentDataPath);
		Console.WriteLine("Saves in " + Application.persistentDataPath);

		Engine.Reset();
		FirstScene.Load();
		Engine.RunSeconds(10f);

		var player = meGameController.playerDaya;
		Console.WriteLine("Home screen shown: " + UIRoot.root.homeScreen.root.activeSelf
			+ ", cuisine " + UIRoot.root.homeScreen.cuisineName.text
			+ ", coins " + player._coins + ", gems " + player._gems + ", supplies " + player._supplies);
		Engine.Quit();
		return 0;
	}
}
