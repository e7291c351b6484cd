// Stand-in for the Unity engine (not Unity's code): the scene, the frame loop, time, input,
// saved prefs, the application and resources. Engine and the members marked "host" are the
// host's side: Unity's player does that part; here the example host and the tests call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { Space, Return, Escape }
	public enum RuntimePlatform { LinuxPlayer, Android }
	public enum ScreenOrientation { Landscape, LandscapeLeft }

	/// <summary>
	/// The host's side of the engine: the scene's objects, prefabs and one frame at a time.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<KeyValuePair<float, Object>> doomed = new List<KeyValuePair<float, Object>> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal static bool inFrame;
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float until;
			public int frame;
		}

		/// <summary>The objects of the current scene (host).</summary>
		public static IList<GameObject> Objects { get { return objects.AsReadOnly (); } }

		/// <summary>A GameObject outside the scene that runs nothing, for Instantiate (host).</summary>
		public static GameObject Prefab (string name)
		{
			GameObject g = new GameObject (name);
			objects.Remove (g);
			return g;
		}

		/// <summary>Removes every object of the scene, as a scene load does (host).</summary>
		public static void Clear ()
		{
			foreach (GameObject g in objects.ToArray ())
				Kill (g);
			routines.Clear ();
			doomed.Clear ();
		}

		/// <summary>Clears the scene and every saved or static value, for a fresh run (host).</summary>
		public static void Reset ()
		{
			Clear ();
			PlayerPrefs.DeleteAll ();
			Input.EndFrame ();
			Input.axes.Clear ();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			Application.pending = -1;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Screen.width = 800;
			Screen.height = 480;
		}

		/// <summary>
		/// One frame: time moves on; Awake then Start for scripts that have not had them; bodies
		/// move; Update; coroutines; OnGUI; due destroys; a requested scene load (host).
		/// </summary>
		public static void Frame ()
		{
			inFrame = true;
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.awoken)) {
				b.awoken = true;
				Call (b, "Awake");
			}
			foreach (MonoBehaviour b in live.Where (b => !b.started && Runs (b))) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (Rigidbody r in objects.Where (g => g.activeInHierarchy).Select (g => g.rigidbody).Where (r => r).ToList ())
				r.transform.position += r.velocity * Time.deltaTime;
			foreach (MonoBehaviour b in live.Where (b => b.started && Runs (b)))
				Call (b, "Update");
			foreach (Routine r in routines.ToArray ())
				if (!Runs (r.owner))
					routines.Remove (r);
				else if (Time.time >= r.until && frame >= r.frame)
					Step (r);
			GUI.BeginFrame ();
			foreach (MonoBehaviour b in live.Where (b => b.started && Runs (b))) {
				GUI.enabled = true;
				GUI.skin = null;
				Call (b, "OnGUI");
			}
			foreach (KeyValuePair<float, Object> d in doomed.Where (d => d.Key <= Time.time).ToList ()) {
				doomed.Remove (d);
				Kill (d.Value);
			}
			Input.EndFrame ();
			inFrame = false;
			if (Application.pending >= 0) {
				int n = Application.pending;
				Application.pending = -1;
				Application.LoadLevel (n);
			}
		}

		static bool Runs (MonoBehaviour b) { return !b.destroyed && b.enabled && objects.Contains (b.gameObject) && b.gameObject.activeInHierarchy; }

		static void Call (MonoBehaviour b, string name)
		{
			MethodInfo m;
			string key = b.GetType ().FullName + "." + name;
			if (!methods.TryGetValue (key, out m))
				methods [key] = m = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null && !b.destroyed)
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			if (!r.steps.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds w = r.steps.Current as WaitForSeconds;
			r.until = w == null ? 0 : Time.time + w.seconds;
			r.frame = frame + 1;
		}

		internal static void Destroy (Object obj, float t)
		{
			if (t > 0)
				doomed.Add (new KeyValuePair<float, Object> (Time.time + t, obj));
			else
				Kill (obj);
		}

		static void Kill (Object obj)
		{
			GameObject g = obj as GameObject;
			Component c = obj as Component;
			if (g != null) {
				foreach (Transform child in g.transform.children.ToArray ())
					Kill (child.gameObject);
				foreach (Component k in g.components)
					k.destroyed = true;
				if (g.transform.parent != null)
					g.transform.parent.children.Remove (g.transform);
				objects.Remove (g);
			} else if (c != null) {
				c.gameObject.components.Remove (c);
			}
			obj.destroyed = true;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>The physics step.</summary>
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>800 × 480 unless the host sets it.</summary>
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		/// <summary>The host may set Android to reach the Android branches.</summary>
		public static RuntimePlatform platform;
		/// <summary>The host's scene builder, handed the build index of each scene load (host).</summary>
		public static Action<int> SceneLoader;
		internal static int pending = -1;

		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Within a frame the load waits for the frame's end, as in Unity; then the scene is
		/// cleared and the host's builder makes the new one.
		/// </summary>
		public static void LoadLevel (int index)
		{
			if (Engine.inFrame) {
				pending = index;
				return;
			}
			loadedLevel = index;
			Engine.Clear ();
			if (SceneLoader != null)
				SceneLoader (index);
		}
	}

	/// <summary>
	/// Input for the next frame, set by the host: axes and held keys stay until changed; key
	/// presses, releases and mouse clicks last one frame.
	/// </summary>
	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static readonly HashSet<string> pressed = new HashSet<string> ();
		static readonly bool[] clicked = new bool[3];

		public static Vector3 mousePosition;

		public static float GetAxis (string axisName) { float v; return axes.TryGetValue (axisName, out v) ? v : 0; }
		public static bool GetKey (string name) { return pressed.Contains (name); }
		public static bool GetKeyDown (string name) { return pressed.Contains (name); }
		public static bool GetKeyUp (KeyCode key) { return pressed.Contains (key.ToString ().ToLowerInvariant ()); }
		public static bool GetMouseButtonDown (int button) { return clicked [button]; }

		/// <summary>Holds an axis at the value until changed (host).</summary>
		public static void SetAxis (string axisName, float value) { axes [axisName] = value; }

		/// <summary>Presses and releases a key (space, return, escape) in the next frame (host).</summary>
		public static void PressKey (string name) { pressed.Add (name); }

		/// <summary>A click of the mouse button at a screen point, origin bottom-left (host).</summary>
		public static void Click (int button, float x, float y)
		{
			clicked [button] = true;
			mousePosition = new Vector3 (x, y, 0);
		}

		internal static void EndFrame ()
		{
			pressed.Clear ();
			Array.Clear (clicked, 0, clicked.Length);
		}
	}

	/// <summary>Saved values, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		/// <summary>Every saved key and value (host).</summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

		public static int GetInt (string key, int defaultValue = 0) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString (string key, string defaultValue = "") { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void Save () { }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void DrawLine (Vector3 start, Vector3 end) { }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}

	/// <summary>
	/// Loads the blank placeholders in Resources/ beside the assemblies by the path without its
	/// extension; the extension gives the type. A path with no placeholder loads as null.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static Object Load (string path) { return Load (path, typeof (Object)); }

		public static Object Load (string path, Type systemTypeInstance)
		{
			Object o;
			if (loaded.TryGetValue (path, out o))
				return o;
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (File.Exists (file + ".png")) {
				byte[] head = File.ReadAllBytes (file + ".png");
				o = new Texture2D (head [16] << 24 | head [17] << 16 | head [18] << 8 | head [19], head [20] << 24 | head [21] << 16 | head [22] << 8 | head [23]);
			} else if (File.Exists (file + ".guiskin"))
				o = new GUISkin ();
			else if (File.Exists (file + ".wav"))
				o = new AudioClip ();
			else if (File.Exists (file + ".ttf"))
				o = new Font ();
			else if (File.Exists (file + ".prefab"))
				o = Engine.Prefab (path);
			else
				return null;
			o.name = path;
			return loaded [path] = o;
		}
	}
}
