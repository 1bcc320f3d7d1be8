// Stand-in for the Unity engine's player loop and its static services (Time, Input, PlayerPrefs,
// Application, Screen, Debug, Handheld), written for this project. Engine is not part of Unity: it
// is the host's side, with which the start and the tests register scenes and advance frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame lasts this long in real time: 60 frames a second.
		/// </summary>
		public const float FrameTime = 1f / 60f;

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<GameObject> scene = new List<GameObject>();
		static readonly List<GameObject> kept = new List<GameObject>();
		static readonly List<GameObject> destroyQueue = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static string sceneName = "";
		static string pendingScene;
		static int frame;
		static bool makingPrefab;

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public int frame;
		}

		public static bool quitRequested { get; internal set; }

		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		/// <summary>
		/// Destroys the current scene's objects and builds the named scene now.
		/// </summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in scene.ToArray())
				DestroyNow(go);
			scene = new List<GameObject>();
			touching.Clear();
			sceneName = name;
			builders[name]();
		}

		/// <summary>
		/// Makes a template object that is outside the scene: never started, updated, found or touched.
		/// </summary>
		public static GameObject NewPrefab(string name)
		{
			makingPrefab = true;
			try { return new GameObject(name); }
			finally { makingPrefab = false; }
		}

		/// <summary>
		/// The key counts as held during the next frame.
		/// </summary>
		public static void HoldKey(KeyCode key) { keys.Add(key); }

		/// <summary>
		/// The objects of the current scene that are active, oldest first.
		/// </summary>
		public static IEnumerable<GameObject> SceneObjects()
		{
			return scene.Where(go => go.active && !go.destroyed).ToList();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !quitRequested; i--)
				Step();
		}

		/// <summary>
		/// One frame: Start, triggers, Update, invokes, coroutines, then destruction and scene loads.
		/// </summary>
		public static void Step()
		{
			frame++;
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.scaledTime += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;

			foreach (MonoBehaviour script in Scripts())
				if (!script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			CheckTriggers();
			foreach (MonoBehaviour script in Scripts())
				if (script.started && script.gameObject.active && !script.destroyed)
					script.Call("Update");
			foreach (Invocation call in invokes.ToArray())
				if (call.frame < frame && Time.scaledTime >= call.due)
				{
					invokes.Remove(call);
					if (!call.target.destroyed)
						call.target.Call(call.method);
				}
			foreach (Coroutine c in routines.ToArray())
				if (c.lastFrame < frame && Time.scaledTime >= c.wakeTime)
				{
					routines.Remove(c);
					Resume(c);
				}
			keys.Clear();
			EndOfFrame();
		}

		/// <summary>
		/// Ends the whole game world, for a test that starts afresh: every object, the kept ones
		/// too, time, keys, stored preferences and registered scenes.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in scene.Concat(kept).ToArray())
				DestroyNow(go);
			scene.Clear();
			kept.Clear();
			builders.Clear();
			destroyQueue.Clear();
			routines.Clear();
			invokes.Clear();
			touching.Clear();
			keys.Clear();
			pendingScene = null;
			sceneName = "";
			quitRequested = false;
			frame = 0;
			Time.timeScale = 1;
			Time.scaledTime = 0;
			Time.realtimeSinceStartup = 0;
			PlayerPrefs.Clear();
		}

		internal static void AddToScene(GameObject go)
		{
			if (!makingPrefab)
				scene.Add(go);
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			return kept.Concat(scene).Where(go => !go.destroyed).ToList();
		}

		internal static void KeepAcrossLoads(GameObject go)
		{
			if (scene.Remove(go))
				kept.Add(go);
		}

		internal static void QueueDestroy(GameObject go)
		{
			if (!destroyQueue.Contains(go))
				destroyQueue.Add(go);
		}

		internal static bool IsHeld(KeyCode key) { return keys.Contains(key); }

		internal static void RequestScene(string name) { pendingScene = name; }

		internal static void AddInvoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new Invocation { target = target, method = method, due = Time.scaledTime + delay, frame = frame });
		}

		/// <summary>
		/// Runs a coroutine to its next yield and waits for what it yields: seconds of game time or,
		/// for anything else, the next frame.
		/// </summary>
		internal static void Resume(Coroutine c)
		{
			if (c.owner.destroyed)
				return;
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return;
			}
			if (!more)
				return;
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.wakeTime = Time.scaledTime + (wait != null ? wait.seconds : 0);
			c.lastFrame = frame;
			routines.Add(c);
		}

		/// <summary>
		/// The colliders of the scene's active objects, oldest first.
		/// </summary>
		internal static List<Collider> SceneColliders()
		{
			var colliders = new List<Collider>();
			foreach (GameObject go in scene)
				if (go.active && !go.destroyed)
					foreach (Component c in go.components)
						if (c is Collider)
							colliders.Add((Collider)c);
			return colliders;
		}

		static List<MonoBehaviour> Scripts()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in LiveObjects())
				if (go.active)
					foreach (Component c in go.components)
						if (c is MonoBehaviour)
							list.Add((MonoBehaviour)c);
			return list;
		}

		/// <summary>
		/// Sends OnTriggerEnter to both colliders of every active pair that starts to overlap.
		/// </summary>
		static void CheckTriggers()
		{
			List<Collider> colliders = SceneColliders();
			var now = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].Overlaps(colliders[j]))
						now.Add(new KeyValuePair<Collider, Collider>(colliders[i], colliders[j]));
			foreach (var pair in now)
			{
				if (touching.Contains(pair) || !pair.Key.gameObject.active || !pair.Value.gameObject.active)
					continue;
				pair.Key.gameObject.SendMessage("OnTriggerEnter", pair.Value);
				pair.Value.gameObject.SendMessage("OnTriggerEnter", pair.Key);
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				GameObject go = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(go);
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
				return;
			go.SendMessage("OnDestroy");
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			scene.Remove(go);
			kept.Remove(go);
			routines.RemoveAll(c => c.owner.gameObject == go);
			invokes.RemoveAll(call => call.target.gameObject == go);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		// The game time, kept in double so that many small steps add up without drift.
		internal static double scaledTime;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.IsHeld(key); }
	}

	public static class Screen
	{
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static string loadedLevelName { get { return Engine.sceneName; } }

		/// <summary>
		/// Loads the registered scene at the end of this frame.
		/// </summary>
		public static void LoadLevel(string name) { Engine.RequestScene(name); }

		public static void Quit()
		{
			Debug.Log("Application: quit");
			Engine.quitRequested = true;
		}

		public static void OpenURL(string url) { Debug.Log("Application: open " + url); }
	}

	/// <summary>
	/// Stored settings; in memory, or in a file when the host names one.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		/// <summary>
		/// Reads the stored values from the file, and writes every change back to it.
		/// </summary>
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0)
						values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
		}

		public static int GetInt(string key, int defaultValue)
		{
			string s;
			int v;
			return values.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			string s;
			return values.TryGetValue(key, out s) ? s : defaultValue;
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value));
		}

		internal static void Clear()
		{
			values.Clear();
			file = null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Handheld: vibrate"); }
	}
}
