// Stand-in for the Unity engine (not the engine itself): the frame loop that the host drives,
// time, input, the screen, scene loading and saved preferences.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What the engine does between frames. The host registers scene builders and calls Step.
	public static class Engine
	{
		/// <summary>
		/// Every Step advances time by exactly this amount times timeScale, whatever the real time;
		/// in Unity deltaTime follows the real length of the frame.
		/// </summary>
		public const float frameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool building;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static string pendingScene;
		internal static string activeScene = "";

		// Scene names by build index, as the build settings list them.
		public static readonly List<string> buildScenes = new List<string>();
		// Set when a scene was asked for that no builder makes.
		public static string missingScene;
		// GUI labels drawn in the last frame, and what the scripts printed.
		public static readonly List<string> labels = new List<string>();
		public static readonly List<string> printed = new List<string>();

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		// Empties the scene, the clock and the input; kept preferences stay.
		public static void Reset()
		{
			foreach (var g in objects) g.DestroyNow();
			objects.Clear(); destroyQueue.Clear(); scenes.Clear(); buildScenes.Clear();
			touching.Clear(); labels.Clear(); printed.Clear();
			pendingScene = null; missingScene = null; activeScene = "";
			Time.time = 0; Time.timeScale = 1; Time.frameCount = 0; Time.deltaTime = frameTime;
			Input.held.Clear(); Input.previous.Clear(); Input.touches.Clear(); Input.mousePosition = Vector3.zero;
		}

		// A prefab: an object kept out of the scene that Instantiate copies.
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		// Loads a scene at once: the old objects go, the builder makes the new ones, then Awake.
		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (var g in objects) g.DestroyNow();
			objects.Clear(); destroyQueue.Clear(); touching.Clear();
			activeScene = name;
			// A scene with no builder leaves an empty scene here, since the old objects are
			// already gone. Unity instead logs an error and keeps the current scene.
			if (!scenes.TryGetValue(name, out var build)) { missingScene = name; return; }
			building = true;
			try { build(); } finally { building = false; }
			foreach (var g in objects.ToArray()) AwakeObject(g);
		}

		internal static void RequestScene(string name) { pendingScene = name; }

		internal static void AwakeObject(GameObject g)
		{
			if (!g.activeSelf) return;
			foreach (var c in g.components.ToArray()) Awake(c);
		}
		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour m) Call(m, "Awake", new object[0]);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (var g in objects.ToArray())
				if (!g.destroyed && g.activeSelf)
					foreach (var c in g.components.ToArray())
						if (c is MonoBehaviour m && m.enabled && !m.destroyed) yield return m;
		}

		static void Each(string message)
		{
			foreach (var m in Behaviours()) Call(m, message, new object[0]);
		}

		// One frame of 1/60 s.
		public static void Step()
		{
			Time.frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var m in Behaviours())
				if (!m.started)
				{
					m.started = true;
					Call(m, "Start", new object[0]);
					Call(m, "Main", new object[0]);
				}
			// FixedUpdate runs once per frame here, and not at all while timeScale is 0. Unity
			// runs it on its own fixed step, which can mean zero or several calls in one frame.
			if (Time.timeScale > 0) { Each("FixedUpdate"); Triggers(); }
			Each("Update");
			foreach (var m in Behaviours())
				foreach (var co in m.routines.ToArray())
				{
					co.Step();
					if (co.done) m.routines.Remove(co);
				}
			Each("LateUpdate");
			labels.Clear();
			Each("OnGUI");
			Input.previous = new HashSet<string>(Input.held);
			foreach (var o in destroyQueue.ToArray()) o.DestroyNow();
			destroyQueue.Clear();
			objects.RemoveAll(g => g.destroyed);
			if (pendingScene != null) LoadScene(pendingScene);
		}

		public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (var g in objects)
				if (!g.destroyed && g.activeSelf)
					foreach (var c in g.components)
						if (c is Collider col && !col.destroyed && col.enabled) yield return col;
		}

		static void Triggers()
		{
			var all = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Here, any overlapping pair where one collider is a trigger gets messages;
					// Unity also needs a Rigidbody on one of the two objects.
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
					var pair = (a, b);
					now.Add(pair);
					string message = touching.Contains(pair) || touching.Contains((b, a)) ? "OnTriggerStay" : "OnTriggerEnter";
					Tell(a, b, message);
				}
			foreach (var pair in touching)
				if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed)
					Tell(pair.Item1, pair.Item2, "OnTriggerExit");
			touching = now;
		}

		static void Tell(Collider a, Collider b, string message)
		{
			if (!a.destroyed) a.gameObject.SendMessage(message, b);
			if (!b.destroyed) b.gameObject.SendMessage(message, a);
		}

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		// Calls a message on a script, as the engine does: a missing one is skipped, and one that
		// returns IEnumerator runs as a coroutine.
		internal static object Call(MonoBehaviour m, string name, object[] args)
		{
			var mi = Find(m.GetType(), name);
			if (mi == null) return null;
			object result;
			try { result = mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { args.Length > 0 ? args[0] : null }); }
			catch (TargetInvocationException e) { throw e.InnerException; }
			if (result is IEnumerator routine) m.StartCoroutine(routine);
			return result;
		}

		internal static object Invoke(MonoBehaviour m, string name)
		{
			var mi = Find(m.GetType(), name);
			try { return mi?.Invoke(m, null); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		internal static void Log(object message) { printed.Add(message == null ? "Null" : message.ToString()); }
	}

	public static class Time
	{
		public static float deltaTime = Engine.frameTime;
		public static float unscaledDeltaTime = Engine.frameTime;
		public static float time;
		public static float timeScale = 1;
		internal static int frameCount;
	}

	public enum KeyCode { None, LeftShift }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Input as the host feeds it each frame: the names held ("Jump", "Fire1", "Fire3", "left",
	// "right", "h", "LeftShift", "mouse0"), the mouse point and the touches.
	public static class Input
	{
		public static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> previous = new HashSet<string>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;

		static bool Down(string n) { return held.Contains(n) && !previous.Contains(n); }
		public static bool GetButton(string n) { return held.Contains(n); }
		public static bool GetButtonDown(string n) { return Down(n); }
		public static bool GetButtonUp(string n) { return !held.Contains(n) && previous.Contains(n); }
		public static bool GetKey(string n) { return held.Contains(n); }
		public static bool GetKeyDown(KeyCode k) { return Down(k.ToString()); }
		public static bool GetKeyUp(KeyCode k) { return GetButtonUp(k.ToString()); }
		public static bool GetMouseButtonDown(int button) { return Down("mouse" + button); }
		public static float GetAxis(string n)
		{
			// Horizontal jumps straight to -1, 0 or 1, and holding both keys gives 0. Any other
			// axis gives 0. Unity smooths keyboard axes toward the held value over several frames.
			if (n != "Horizontal") return 0;
			return (held.Contains("right") ? 1 : 0) - (held.Contains("left") ? 1 : 0);
		}
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 960 by 540 here; Unity reports the real window size.
		/// </summary>
		public static int width = 960, height = 540;
		public static int sleepTimeout;
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		public static void LoadLevel(int index)
		{
			Engine.RequestScene(index >= 0 && index < Engine.buildScenes.Count ? Engine.buildScenes[index] : "#" + index);
		}
	}

	// Preferences kept in a file (path settable), so that a save outlives the program.
	public static class PlayerPrefs
	{
		public static string path = "playerprefs.txt";
		static string loadedFrom;
		static Dictionary<string, object> values = new Dictionary<string, object>();

		static Dictionary<string, object> Values()
		{
			if (loadedFrom == path) return values;
			loadedFrom = path;
			values = new Dictionary<string, object>();
			if (File.Exists(path))
				foreach (var line in File.ReadAllLines(path))
				{
					var p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Uri.UnescapeDataString(p[0]), v = Uri.UnescapeDataString(p[2]);
					values[key] = p[1] == "i" ? int.Parse(v) : p[1] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
				}
			return values;
		}

		// The file is written again only when a value changes.
		static void Set(string key, object value)
		{
			if (Values().TryGetValue(key, out var old) && old.Equals(value)) return;
			values[key] = value;
			File.WriteAllLines(path, values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" +
				(kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" +
				Uri.EscapeDataString(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))));
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values().TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return Values().TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values().TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
	}
}
