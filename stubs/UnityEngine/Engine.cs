// Stand-in for Unity (UnityEngine): time, input, scenes, saved settings, immediate GUI, and the frame loop that runs the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static int fixedSteps;
		public static float timeScale = 1;
		public static float time => (float)now;
		// Counted in steps, so that it lands exactly on whole seconds.
		public static float fixedTime => fixedSteps / 50f;
		public static float fixedDeltaTime => 0.02f;
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// A tap or a key lasts one frame.
	public static class Input
	{
		static Touch? touch;
		static string key;

		public static int touchCount => touch.HasValue ? 1 : 0;
		public static Touch GetTouch (int index) => touch.Value;
		public static bool GetKey (string name) => key == name;

		public static void Tap (float x, float y) => touch = new Touch { phase = TouchPhase.Began, position = new Vector2 (x, y) };
		public static void Hold (string name) => key = name;
		internal static void Clear () => (touch, key) = (null, null);
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;

		// Takes effect at the end of the frame.
		public static void LoadLevel (int index) => Engine.pendingLoad = index;
	}

	// Held in memory for the life of the process.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => ints [key] = value;
	}

	public static class GUI
	{
		public delegate void WindowFunction (int id);

		// The controls drawn in the last frame, and the label of the button the host clicks in the next one.
		public static readonly List<string> drawn = new List<string> ();
		public static string clicked;

		public static void Box (Rect position, string text) => drawn.Add ("box " + text);

		public static bool Button (Rect position, string text)
		{
			drawn.Add ("button " + text);
			return text == clicked;
		}

		public static Rect Window (int id, Rect clientRect, WindowFunction func, Texture image, string text)
		{
			drawn.Add ("window " + image?.name);
			func (id);
			return clientRect;
		}

		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text) => Window (id, clientRect, func, null, text);
	}

	// The host's side: scenes registered by index and name, and one frame of 0.02 s of game time at a time.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static int pendingLoad = -1;
		static double fixedDue;

		public static void Scene (string name, Action build) => scenes.Add ((name, build));

		public static void Load (int index)
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear ();
			coroutines.Clear ();
			pendingLoad = -1;
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes [index].name;
			scenes [index].build ();
		}

		public static void Frame ()
		{
			List<GameObject> fresh = objects.Where (o => !o.started).ToList ();
			fresh.ForEach (o => o.started = true);
			Call (fresh, "Main");
			Call (fresh, "Start");
			List<GameObject> live = objects.Where (o => o.started).ToList ();
			// The other peer's calls go to every script with an [RPC] method of that name.
			while (Network.inbox.TryDequeue (out string[] call))
				foreach (GameObject o in live)
					foreach (Component c in o.components)
						if (c.GetType ().GetMethod (call [0]) is MethodInfo m && m.IsDefined (typeof(RPCAttribute)))
							m.Invoke (c, m.GetParameters ().Select ((p, i) => Convert.ChangeType (call [i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
			Time.now += 0.02 * Time.timeScale;
			for (fixedDue += Time.timeScale; fixedDue >= 1; fixedDue--) {
				Time.fixedSteps++;
				Call (live, "FixedUpdate");
			}
			Call (live, "Update");
			coroutines.RemoveAll (c => !c.owner);
			foreach (var c in coroutines.ToList ())
				if (!(c.routine.Current is WWW { isDone: false }) && !c.routine.MoveNext ())
					coroutines.Remove (c);
			GUI.drawn.Clear ();
			Call (live, "OnGUI");
			GUI.clicked = null;
			foreach (GameObject o in doomed)
				Remove (o);
			doomed.Clear ();
			Input.Clear ();
			if (pendingLoad >= 0)
				Load (pendingLoad);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
				coroutines.Add ((owner, routine));
		}

		static void Remove (GameObject o)
		{
			o.destroyed = true;
			objects.Remove (o);
			foreach (Transform child in o.transform.children)
				Remove (child.gameObject);
		}

		static void Call (List<GameObject> list, string name)
		{
			foreach (GameObject o in list)
				foreach (Component c in o.components) {
					var key = (c.GetType (), name);
					if (!methods.TryGetValue (key, out MethodInfo m))
						methods [key] = m = key.Item1.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
					m?.Invoke (c, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
		}
	}
}
