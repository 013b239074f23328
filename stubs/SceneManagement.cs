// Stand-in for the Unity engine's scene loading (see UnityEngine.cs). Not Unity.
namespace UnityEngine.UI { }

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active;

		public static Scene GetActiveScene() => active;

		/// <summary>
		/// Loads at once here; Unity finishes the load next frame.
		/// </summary>
		public static void LoadScene(string sceneName) {
			active.name = sceneName;
			Host.objects.RemoveAll(o => !o.dontDestroyOnLoad);
		}
	}
}
