// Stand-in for the Unity engine (no registry serves it): the frame loop, and the host's side of
// the scene, levels and input. Engine is not Unity's: it is what the host (the example, the tests)
// calls where Unity's player would run the game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<GameObject, double>> dying = new List<KeyValuePair<GameObject, double>>();
		static double now, fixedNow;
		internal static bool fixedStep;
		internal const float FixedDeltaTime = 0.02f;
		static string levelToLoad;

		/// <summary>The level names, in build order; LoadLevel takes a name or an index into it.</summary>
		public static readonly List<string> Levels = new List<string>();
		/// <summary>Scenes are not written: a level's builder makes its objects in code.</summary>
		public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();

		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static Vector3 Acceleration;
		public static Touch[] Touches = new Touch[0];
		/// <summary>Unscaled seconds that a frame lasts. FixedUpdate runs once for each 0.02 s of
		/// scaled time: none while time stands still, several in a long frame.</summary>
		public static float FrameTime = FixedDeltaTime;

		/// <summary>A point (screen points from the top left) that the next OnGUI clicks.</summary>
		public static Vector2? Click;
		/// <summary>The boxes and buttons that the last OnGUI drew.</summary>
		public static readonly List<KeyValuePair<Rect, string>> Drawn = new List<KeyValuePair<Rect, string>>();
		public static bool QuitCalled;

		/// <summary>A fresh start: no objects, no saved prefs, no input, time running, the first of
		/// these levels loaded.</summary>
		public static void Reset(params string[] levels)
		{
			scene.Clear(); pending.Clear(); routines.Clear(); dying.Clear(); Builders.Clear();
			Keys.Clear(); keysBefore.Clear(); keysDown.Clear(); Axes.Clear(); Drawn.Clear();
			Acceleration = new Vector3(0, 0, 0); Touches = new Touch[0]; Click = null;
			now = fixedNow = 0; FrameTime = FixedDeltaTime; levelToLoad = null; QuitCalled = false; Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			Levels.Clear(); Levels.AddRange(levels);
			Application.loadedLevel = 0;
			Application.loadedLevelName = levels.FirstOrDefault();
		}

		/// <summary>Takes an object out of the scene, to serve as a prefab for Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			scene.Remove(go);
			return go;
		}

		/// <summary>Clicks the centre of the button or box with this text that the last OnGUI drew.</summary>
		public static void Press(string label)
		{
			var r = Drawn.Last(d => d.Value == label).Key;
			Click = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		}

		/// <summary>Runs frames: Awake then Start for scripts added since the last frame, then the
		/// fixed steps (FixedUpdate, bodies moving), Update, due coroutines and OnGUI; destroys and
		/// a level load take effect at the end of the frame.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		static void Frame()
		{
			now += Time.deltaTime;
			keysDown.Clear();
			keysDown.UnionWith(Keys.Except(keysBefore));

			var waking = pending.Where(b => scene.Contains(b.gameObject) && b.gameObject.activeSelf).ToList();
			pending.RemoveAll(b => !scene.Contains(b.gameObject) || waking.Contains(b));
			foreach (var b in waking) { b.awoken = true; b.Call("Awake"); }
			foreach (var b in waking) if (Live(b)) b.Call("Start");

			for (fixedStep = true; fixedNow + FixedDeltaTime <= now + 1e-6; fixedNow += FixedDeltaTime)
			{
				Run("FixedUpdate");
				foreach (var g in scene)
				{
					if (g.rigidbody != null) g.transform.position += g.rigidbody.velocity * Time.deltaTime;
					if (g.rigidbody2D != null) g.transform.position += (Vector3)(g.rigidbody2D.velocity * Time.deltaTime);
				}
			}
			fixedStep = false;
			Run("Update");
			foreach (var r in routines.ToList())
				if (r.due <= now + 1e-6 && routines.Contains(r) && Live(r.owner)) Advance(r);

			Drawn.Clear();
			GUI.click = Click;
			Run("OnGUI");
			GUI.click = Click = null;

			foreach (var d in dying.Where(d => d.Value <= now + 1e-6).ToList()) { dying.Remove(d); d.Key.destroyed = true; }
			scene.RemoveAll(g => g.destroyed);
			routines.RemoveAll(r => r.owner.gameObject.destroyed);
			keysBefore.Clear();
			keysBefore.UnionWith(Keys);
			if (levelToLoad != null) Load();
		}

		static bool Live(MonoBehaviour b)
		{
			return b.awoken && b.enabled && b.gameObject.activeSelf && !b.gameObject.destroyed && scene.Contains(b.gameObject);
		}

		static void Run(string method)
		{
			foreach (var g in scene.ToList())
				foreach (var c in g.components.ToList())
					if (c is MonoBehaviour b && Live(b)) b.Call(method);
		}

		internal static void Destroy(GameObject go, float delay)
		{
			dying.Add(new KeyValuePair<GameObject, double>(go, now + delay));
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			var wait = r.body.Current as WaitForSeconds;
			r.due = now + (wait != null ? wait.seconds : 0);
		}

		internal static void LoadLevel(string name)
		{
			if (Levels.Contains(name)) levelToLoad = name;
			else Debug.Log("Level '" + name + "' is not in the host's list of levels");
		}

		static void Load()
		{
			scene.Clear(); pending.Clear(); routines.Clear(); dying.Clear();
			Application.loadedLevelName = levelToLoad;
			Application.loadedLevel = Levels.IndexOf(levelToLoad);
			levelToLoad = null;
			Action build;
			if (Builders.TryGetValue(Application.loadedLevelName, out build)) build();
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>0.02 s in a fixed step; else the frame's time, scaled.</summary>
		public static float deltaTime { get { return Engine.fixedStep ? Engine.FixedDeltaTime : Engine.FrameTime * timeScale; } }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void LoadLevel(int index) { Engine.LoadLevel(index >= 0 && index < Engine.Levels.Count ? Engine.Levels[index] : "#" + index); }
		public static void Quit() { Engine.QuitCalled = true; }
	}
}
