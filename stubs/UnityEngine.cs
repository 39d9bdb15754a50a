// Stand-in for the Unity engine (its version 4 scripting API): the members that the scripts call, and
// Engine, the frame loop that the host drives in place of the engine. It draws, plays and simulates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Only a whole GameObject can be destroyed here: passing a component fails the cast,
		/// whereas Unity would remove just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Engine.dying[(GameObject)obj] = Time.time + t;
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var o = (GameObject)original;
			// The clone starts active even when the original is inactive, as every prefab here is;
			// Unity's clone keeps the original's active state.
			var copy = new GameObject(o.name + "(Clone)") { tag = o.tag };
			foreach (var c in o.parts.Skip(1)) copy.Attach(c.Copy());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool keep;
		internal List<Component> parts = new();
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}
		public Transform transform => (Transform)parts[0];
		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() where T : Component => parts.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
		internal Component Attach(Component c)
		{
			c.gameObject = this;
			parts.Add(c);
			return c;
		}
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			activeSelf = value;
			// Deactivating calls no OnDisable here, while Unity calls it on each enabled script.
			if (value) foreach (var m in parts.OfType<MonoBehaviour>().ToList()) m.Enable();
		}
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var m in parts.OfType<MonoBehaviour>().ToList()) m.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public Animation animation => gameObject.GetComponent<Animation>();
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		class Routine { public IEnumerator run; public float at; public int frame; }
		List<Routine> routines = new();
		internal bool awoken, started;
		internal override Component Copy()
		{
			var m = (MonoBehaviour)base.Copy();
			m.routines = new();
			m.awoken = m.started = false;
			return m;
		}
		public void StartCoroutine(string methodName)
		{
			var r = new Routine { run = (IEnumerator)Call(methodName) };
			routines.Add(r);
			Step(r);
		}
		internal object Call(string method, object value = null)
		{
			var f = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return f?.Invoke(this, f.GetParameters().Length == 0 ? null : new[] { value });
		}
		internal void Enable()
		{
			if (!awoken) { awoken = true; Call("Awake"); }
			Call("OnEnable");
		}
		void Step(Routine r)
		{
			r.frame = Time.frameCount;
			if (!r.run.MoveNext()) routines.Remove(r);
			else r.at = Time.time + ((r.run.Current as WaitForSeconds)?.seconds ?? 0);
		}
		internal void StepRoutines()
		{
			foreach (var r in routines.ToList()) if (r.frame < Time.frameCount && Time.time >= r.at) Step(r);
		}
	}

	/// <summary>
	/// The engine's part, driven by the host: a builder for each level name, and one frame at a time.
	/// </summary>
	public static class Engine
	{
		public static Dictionary<string, Action> levels = new();
		public static float frameTime = 1 / 60f;
		internal static List<GameObject> objects = new();
		internal static Dictionary<GameObject, float> dying = new();
		internal static string nextLevel;
		static HashSet<(Collider, Collider)> touching = new();

		// Starts afresh on a level, with nothing left from before.
		public static void Start(string level)
		{
			objects.Clear();
			nextLevel = null;
			Time.timeScale = 1;
			levels[level]();
		}
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds; t += frameTime) Frame();
		}
		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			var live = objects.Where(o => o.activeSelf).ToList();
			IEnumerable<MonoBehaviour> Scripts() => live.Where(o => o.activeSelf).SelectMany(o => o.parts.OfType<MonoBehaviour>().ToList());
			foreach (var m in Scripts()) if (!m.awoken) m.Enable();
			foreach (var m in Scripts()) if (!m.started) { m.started = true; m.Call("Start"); }
			var cols = live.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
			// Any two overlapping colliders count here, with no Rigidbody or trigger flag needed
			// as in Unity, and each object of the pair gets its own OnTriggerEnter.
			var now = new HashSet<(Collider, Collider)>(from a in cols from b in cols where a != b && a.Touches(b) select (a, b));
			foreach (var (a, b) in now.Except(touching)) a.gameObject.SendMessage("OnTriggerEnter", b);
			touching = now;
			foreach (var m in Scripts()) m.Call("Update");
			foreach (var m in Scripts()) m.StepRoutines();
			foreach (var o in dying.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList()) { objects.Remove(o); dying.Remove(o); }
			Input.press = false;
			Input.key = null;
			if (nextLevel == null) return;
			objects.RemoveAll(o => !o.keep);
			var level = nextLevel;
			nextLevel = null;
			levels[level]();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public void Translate(float x, float y, float z) => position = position + new Vector3(x, y, z);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	/// <summary>
	/// A ray straight ahead, along z, from its origin.
	/// </summary>
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1, time;
		public static int frameCount;
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// The host sets press and key for one frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool press;
		public static KeyCode? key;
		/// <summary>
		/// Both return the same one-frame flag, so a held button looks like a new press on each
		/// frame the host sets it, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) => press;
		public static bool GetMouseButtonDown(int button) => press;
		public static bool GetKeyDown(KeyCode k) => key == k;
	}

	public class Camera : Component
	{
		public static Camera main => Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = transform.position + new Vector3(p.x, p.y, 0) };
	}

	/// <summary>
	/// A box of its size at its object's position.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal static bool Near(float distance, float size) => Math.Abs(distance) * 2 <= size;
		internal bool Touches(Collider o)
		{
			Vector3 p = transform.position, q = o.transform.position;
			return Near(p.x - q.x, size.x + o.size.x) && Near(p.y - q.y, size.y + o.size.y) && Near(p.z - q.z, size.z + o.size.z);
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			var o = ray.origin;
			var near = float.MaxValue;
			foreach (var c in Engine.objects.Where(g => g.activeSelf).Select(g => g.GetComponent<Collider>()).Where(c => c != null))
			{
				var p = c.transform.position;
				if (Collider.Near(o.x - p.x, c.size.x) && Collider.Near(o.y - p.y, c.size.y) && p.z + c.size.z / 2 >= o.z)
					near = Math.Min(near, Math.Max(0, p.z - c.size.z / 2 - o.z));
			}
			hitInfo = new RaycastHit { point = new Vector3(o.x, o.y, o.z + near) };
			return near <= distance;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 force;
		public void AddForce(Vector3 f) => force = force + f;
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		/// <summary>
		/// Reading material returns the assigned one as is; Unity's getter returns a per-renderer
		/// copy named with an " (Instance)" suffix.
		/// </summary>
		public Material material;
	}

	public class Animator : Component
	{
		public float speed = 1;
		public string trigger;
		public void SetTrigger(string name) => trigger = name;
	}

	public enum PlayMode { StopAll }

	public class AnimationState
	{
		public float speed = 1;
	}

	public class AnimationClip : Object { }

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new();
		public string playing;
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
		public void Play(string animation, PlayMode mode) => playing = animation;
	}

	public class AudioSource : Component
	{
		public bool mute;
	}

	/// <summary>
	/// Kept in a file, so that values last between runs, as on a phone.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;
		static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();
		public static int GetInt(string key) => Values.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// Every SetInt writes the whole file at once; Unity writes prefs on Save or on
			// quitting.
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.nextLevel = name;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
