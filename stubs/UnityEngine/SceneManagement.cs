// Stand-in for UnityEngine.SceneManagement. Not Unity's code: a scene is whatever the host's
// builder makes for its name; the load happens at the end of the frame (see Engine.Frame).
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		internal static string active;
		// Set by the host: builds the objects of the named scene.
		public static System.Action<string> builder;

		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
		public static Scene GetActiveScene() { return new Scene { name = active }; }
	}
}
