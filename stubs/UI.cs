// Stand-in for Unity's UI components and scene manager: the UI holds its values and draws nothing;
// loading a scene removes the scene's objects and raises sceneLoaded, where the host builds the new one.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		static AsyncOperation Pending;
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static void LoadScene(int sceneBuildIndex)
		{
			LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single).progress = 1;
		}

		/// <summary>The progress rises a sixteenth a frame; the frame after it reaches 1, the scene loads.</summary>
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
		{
			return Pending = new AsyncOperation { scene = sceneBuildIndex };
		}

		internal static void Tick()
		{
			var load = Pending;
			if (load == null)
			{
				return;
			}
			if (load.progress < 1)
			{
				load.progress += 0.0625f;
				return;
			}
			Pending = null;
			foreach (var g in Engine.Objects.ToArray())
			{
				g.Kill();
			}
			load.isDone = true;
			Engine.Build(() => sceneLoaded?.Invoke(new Scene { buildIndex = load.scene }, LoadSceneMode.Single));
		}

		internal static void Clear()
		{
			Pending = null;
			sceneLoaded = null;
		}
	}
}
