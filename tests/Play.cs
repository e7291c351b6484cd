using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays scenes as the example host builds them, frame by frame, and reads the results.</summary>
public static class Play
{
	public static StringWriter log;

	/// <summary>A fresh run: empty prefs, then scene n loaded (no frame run yet).</summary>
	public static void Load (int n, bool android = false, params (string key, int value)[] prefs)
	{
		Engine.Reset ();
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		foreach (var p in prefs)
			PlayerPrefs.SetInt (p.key, p.value);
		log = new StringWriter ();
		System.Console.SetOut (log);
		Application.SceneLoader = Scenes.Load;
		Application.LoadLevel (n);
	}

	public static void Start (int n, bool android = false, params (string key, int value)[] prefs)
	{
		Load (n, android, prefs);
		Engine.Frame ();
	}

	public static void Wait (float seconds)
	{
		for (float t = 0.02f; t < seconds; t += 0.02f)
			Engine.Frame ();
	}

	/// <summary>A left click at screen point x, y from the top-left, and one frame more to show its result.</summary>
	public static void Click (float x, float y)
	{
		Input.Click (0, x, Screen.height - y);
		Engine.Frame ();
		Engine.Frame ();
	}

	public static void Key (string name)
	{
		Input.PressKey (name);
		Engine.Frame ();
	}

	public static GameObject Find (string name) { return Engine.Objects.FirstOrDefault (o => o.name == name); }
	public static T Get<T> (string name) where T : Component { return Find (name).GetComponent<T> (); }
	public static bool Drew (string what) { return GUI.drawn.Any (d => d.what == what); }
	public static Rect RectOf (string what) { return GUI.drawn.Last (d => d.what == what).rect; }
	public static int Pref (string key) { return PlayerPrefs.GetInt (key); }
	public static object Field (object o, string name) { return o.GetType ().GetField (name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue (o); }
}
