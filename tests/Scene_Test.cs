using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene on the stand-in loop; the statics are shared, so tests run one at a time.
/// </summary>
public abstract class Scene_Test
{
	protected Scene_Test()
	{
		Engine.Reset();
	}

	/// <summary>
	/// An object with one component, set up before its Awake and OnEnable as a scene is.
	/// </summary>
	protected static T Make<T>(string name, Action<T> set = null, bool active = true) where T : Component
	{
		T c = null;
		Engine.Build(() =>
		{
			c = Obj(name, active).AddComponent<T>();
			set?.Invoke(c);
		});
		return c;
	}

	protected static GameObject Obj(string name, bool active = true, float x = 0)
	{
		var g = new GameObject(name);
		g.SetActive(active);
		g.transform.position = new Vector3(x, 0, 0);
		return g;
	}

	protected static void Near(float expected, float actual)
	{
		Assert.InRange(actual, expected - 0.05f, expected + 0.05f);
	}
}
