// Stand-in for UnityEngine.SceneManagement.SceneManager: loading a scene goes to the engine stand-in,
// which rebuilds it through the host's scene builder (or logs the call).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
	}
}
