using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test starts from a fresh scene and an empty save folder; the engine and the game keep static
/// state, so tests run one at a time.
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Engine.Reset();
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.platform = RuntimePlatform.Android;
		meGameController.playerDaya = null;
		// A new process starts on the Northern cuisine; the chosen cuisine is static and outlives a scene.
		typeof(meGameController).GetField("currentGameCusine", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, EnumCusine.Northen);
		typeof(meGameController).GetField("currentCuisineIndex", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		foreach (FieldInfo f in typeof(MeCoinCounter).GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static))
			if (f.FieldType == typeof(int)) f.SetValue(null, 0);
		foreach (FieldInfo f in typeof(Events).GetFields(BindingFlags.Public | BindingFlags.Static))
			if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
	}

	/// Loads the first scene as the start does and runs the frames until the home screen is up.
	protected void StartGame(float seconds = 3f)
	{
		FirstScene.Load();
		Engine.RunSeconds(seconds);
	}

	protected static UIRoot Root { get { return UIRoot.root; } }
	protected static PlayerData Player { get { return meGameController.playerDaya; } }

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(dataPath, true); } catch (IOException) { }
	}
}
