// Stand-in for the Unity engine: no engine runs here. Objects, components, messages found by name,
// coroutines and simulated time, enough for the game's scripts to run as Unity would call them; no
// rendering. Engine.Run(seconds) is the host's call that plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dead;
		internal virtual bool Gone => dead;

		static bool Alive(Object o) => (object)o != null && !o.Gone;
		public static bool operator ==(Object a, Object b) => (object)a == b || !Alive(a) && !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);

		/// <summary>A GameObject goes at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			// Only a GameObject can be destroyed here, since any other object fails the cast;
			// Unity's Destroy also removes a single component.
			Engine.Doomed.Add((GameObject)obj);
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, while Unity's Instantiate also takes a
			// component and returns the copy's matching component.
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, self = false };
			copy.comps = source.comps.Select(c => c.Copy(copy)).ToList();
			copy.transform = (Transform)copy.comps[0];
			copy.SetActive(source.self);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool self = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => self;

		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.self && g.name == name);

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			comps.Add(c);
			if (self && !Engine.Loading && c is MonoBehaviour b)
			{
				b.Wake();
			}
			return c;
		}

		public void SetActive(bool value)
		{
			if (self == value || dead)
			{
				return;
			}
			self = value;
			if (!Engine.Loading)
			{
				Notify(value);
			}
		}

		internal void Notify(bool on)
		{
			foreach (var b in comps.OfType<MonoBehaviour>().ToArray())
			{
				if (self != on)
				{
					break;
				}
				if (on) b.Wake(); else b.Sleep();
			}
		}

		internal void Kill()
		{
			if (dead)
			{
				return;
			}
			SetActive(false);
			dead = true;
			Engine.Objects.Remove(this);
		}

		/// <summary>Calls the method on every MonoBehaviour of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component has is skipped here without a word, while Unity's
			// SendMessage logs an error by default.
			foreach (var b in comps.OfType<MonoBehaviour>().ToArray())
			{
				b.Send(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool Gone => gameObject.dead;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component Copy(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour b)
			{
				b.awoken = b.started = false;
			}
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Send("Awake");
			}
			if (enabled) Send("OnEnable");
		}

		internal void Sleep()
		{
			Engine.Routines.ForEach(r => r.done |= r.owner == this);
			if (enabled) Send("OnDisable");
		}

		/// <summary>Calls a message by name, public or private; an IEnumerator it returns runs as a coroutine.</summary>
		internal void Send(string message, object value = null)
		{
			var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				if (m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine)
				{
					StartCoroutine(routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		public void StartCoroutine(string methodName, object value = null) => Send(methodName, value);

		public void StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.self)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
				return;
			}
			var r = new Engine.Routine { owner = this, body = routine };
			Engine.Routines.Add(r);
			r.Step();
		}
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;

		public void LookAt(Vector3 point)
		{
			var d = point - position;
			eulerAngles = new Vector3((float)(-Math.Asin(d.y / d.magnitude) * 180 / Math.PI), (float)((Math.Atan2(d.x, d.z) * 180 / Math.PI + 360) % 360), 0);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame { }

	public class AsyncOperation
	{
		internal int scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly 0.02 seconds, fifty a second, unlike Unity, where deltaTime is
		/// the measured length of each frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float time => Engine.Frame * deltaTime;
	}

	/// <summary>Stand-in for Unity's player loop: the host builds scenes and advances time with it.</summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public float until;
			public int frame;
			public bool done;

			public void Step()
			{
				bool more = false;
				try
				{
					more = body.MoveNext();
				}
				catch (Exception e)
				{
					Debug.Log(e);
				}
				done |= !more;
				wait = body.Current;
				frame = Frame;
				if (wait is WaitForSeconds w) until = Time.time + w.seconds;
			}
		}

		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<Routine> Routines = new List<Routine>();
		internal static List<GameObject> Doomed = new List<GameObject>();
		internal static bool Loading;
		internal static int Frame;

		/// <summary>Builds a scene as Unity loads one: Awake and OnEnable once every object is set up.</summary>
		public static void Build(Action build)
		{
			int first = Objects.Count;
			Loading = true;
			build();
			Loading = false;
			foreach (var g in Objects.Skip(first).ToArray())
			{
				if (g.self) g.Notify(true);
			}
		}

		/// <summary>Plays the game for this many simulated seconds, frame by frame.</summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--)
			{
				Frame++;
				Each("Start");
				Each("FixedUpdate");
				Physics.Contacts();
				Each("Update");
				Resume(false);
				Resume(true);
				while (Doomed.Count > 0)
				{
					var g = Doomed[0];
					Doomed.RemoveAt(0);
					g.Kill();
				}
				SceneManagement.SceneManager.Tick();
			}
		}

		/// <summary>An empty scene: no objects, coroutines, contacts, scene loads or saved values.</summary>
		public static void Reset()
		{
			Objects.Clear();
			Routines.Clear();
			Doomed.Clear();
			Loading = false;
			Physics.Touching.Clear();
			PlayerPrefs.Values.Clear();
			SceneManagement.SceneManager.Clear();
		}

		static void Each(string message)
		{
			foreach (var b in Objects.ToArray().SelectMany(g => g.comps.OfType<MonoBehaviour>().ToArray()))
			{
				if (b.enabled && b.gameObject.self && b.started != (message == "Start"))
				{
					b.started = true;
					b.Send(message);
				}
			}
		}

		static void Resume(bool endOfFrame)
		{
			foreach (var r in Routines.ToArray())
			{
				bool ready = r.wait is WaitForEndOfFrame ? endOfFrame : !endOfFrame && r.frame < Frame
					&& (r.wait is WaitForSeconds ? Time.time >= r.until : !(r.wait is AsyncOperation a) || a.isDone);
				if (!r.done && ready) r.Step();
			}
			Routines.RemoveAll(r => r.done);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, float> values = new Dictionary<string, float>();
		public void SetBool(string name, bool value) => values[name] = value ? 1 : 0;
		public void SetFloat(string name, float value) => values[name] = value;
		/// <summary>
		/// A trigger stays set here until SetBool or SetFloat changes it; in Unity, a transition
		/// that uses a trigger resets it.
		/// </summary>
		public void SetTrigger(string name) => values[name] = 1;
		public bool GetBool(string name) => GetFloat(name) != 0;
		public float GetFloat(string name) => values.TryGetValue(name, out var v) ? v : 0;
	}

	/// <summary>Moves its object straight to the destination at speed, and stops within stoppingDistance.</summary>
	public class NavMeshAgent : MonoBehaviour
	{
		public float speed = 3.5f, stoppingDistance;
		Vector3? destination;

		public float remainingDistance => destination == null ? 0 : Vector3.Distance(transform.position, destination.Value);

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		void Update()
		{
			float left = remainingDistance, step = speed * Time.deltaTime;
			if (left > 0 && left >= stoppingDistance)
			{
				transform.position = step >= left ? destination.Value : transform.position + (destination.Value - transform.position) * (step / left);
			}
		}
	}

	public class HideInInspector : Attribute { }
	public class Sprite : Object { }
	/// <summary>
	/// Holds only two keys, where Unity's KeyCode lists every key.
	/// </summary>
	public enum KeyCode { O, P }

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		/// <summary>There is no browser: the address is printed.</summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> Values = new Dictionary<string, int>();
		/// <summary>
		/// Values live only in memory for the run and only ints are kept, unlike Unity, which
		/// stores them on disk between sessions.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;
	}
}
