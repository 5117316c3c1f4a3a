// Stand-ins for the outside assets the game's scripts call (Standard Assets, ControlFreak2, LHToolkit,
// EasyTween, the FPS kit, Unity Ads): only the members the scripts call, doing their plain work.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	/// <summary>Sends its object's NavMeshAgent to the target each frame.</summary>
	public class AICharacterControl : MonoBehaviour
	{
		public Transform target;

		void Update()
		{
			if (target != null)
			{
				GetComponent<NavMeshAgent>().SetDestination(target.position);
			}
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static float GetAxis(string name) => Axes.TryGetValue(name, out var v) ? v : 0;
		public static void SetAxis(string name, float value) => Axes[name] = value;
	}

	public class TouchPad : MonoBehaviour { }
}

namespace ControlFreak2
{
	public static class CF2Input
	{
		static Dictionary<KeyCode, int> Pressed = new Dictionary<KeyCode, int>();

		/// <summary>True in the frame after the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key) => Pressed.TryGetValue(key, out var frame) && frame == Engine.Frame;
		public static void Press(KeyCode key) => Pressed[key] = Engine.Frame + 1;
	}
}

namespace LHToolkit
{
	/// <summary>A container (the door) that opens once activated.</summary>
	public class LHContainer : MonoBehaviour
	{
		public bool Opened;

		public void Activate()
		{
			Opened = true;
		}
	}
}

namespace UnityEngine.Advertisements { }

/// <summary>Toggles open and closed: opening switches its object on, closing switches it off.</summary>
public class EasyTween : MonoBehaviour
{
	bool open;

	public void OpenCloseObjectAnimation()
	{
		open = !open;
		gameObject.SetActive(open);
	}

	public bool IsObjectOpened() => open;
}

public class AnimDelay : MonoBehaviour
{
	public float delay;

	public IEnumerator StartAnim()
	{
		yield return new WaitForSeconds(delay);
		GetComponent<EasyTween>().OpenCloseObjectAnimation();
	}
}

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100;

	public void ApplyDamage(float damage, Transform attacker = null, bool isMeleeDamage = false)
	{
		hitPoints -= damage;
	}
}

public class FPSRigidBodyWalker : MonoBehaviour
{
	public bool crouched;
}

public class AI : MonoBehaviour
{
	public float attackRange;
}

/// <summary>Breaks (is destroyed) when its hit points reach zero.</summary>
public class BreakableObject : MonoBehaviour
{
	public float hitPoints = 100;

	public void ApplyDamage(float damage)
	{
		hitPoints -= damage;
		if (hitPoints <= 0)
		{
			Destroy(gameObject);
		}
	}
}
