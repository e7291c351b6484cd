/*
 * Drives the game from standard input. Main picks the platform, gives Scenes.Load to Application
 * as the scene builder and loads the first scene. After that, each non-empty line is split into
 * words for Run. Run turns the first word into input, a message to a named object, a saved pref or
 * a printout, and then advances one engine frame. A failing command prints its error, and reading
 * goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts scene N (dotnet run --project example -- N [android]) and reads one command a line from
/// standard input; each command runs at least one frame.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		if (args.Contains ("android"))
			Application.platform = RuntimePlatform.Android;
		// This must be set before the first load, because without a builder LoadLevel would only
		// clear the scene.
		Application.SceneLoader = Scenes.Load;
		// The first frame runs with the first command, so prefs set by it are in place for Start.
		Application.LoadLevel (args.Length > 0 && args [0] != "android" ? int.Parse (args [0]) : 0);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				continue;
			// An exception thrown before Engine.Frame, such as a missing word or an unknown object
			// name, skips that command's frame.
			try {
				Run (w);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	/// <summary>
	/// Uses the invariant culture, so a dot is the decimal mark whatever the machine's locale is.
	/// </summary>
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	/// <summary>Any object of the scene by name, active or not.</summary>
	static GameObject Named (string name)
	{
		// Inactive objects count too, and with duplicate names the first in scene order wins.
		GameObject g = Engine.Objects.FirstOrDefault (o => o.name == name);
		if (g == null)
			throw new ArgumentException ("no object named " + name);
		return g;
	}

	/// <summary>The object's own collider, or else its first child's.</summary>
	static Collider ColliderOf (GameObject g)
	{
		Collider c = g.GetComponent<Collider> ();
		// Searches only direct children and stops at the first collider found; the result is null
		// when none has one.
		for (int i = 0; c == null && i < g.transform.childCount; i++)
			c = g.transform.GetChild (i).GetComponent<Collider> ();
		return c;
	}

	static void Contact (string a, string b, params string[] messages)
	{
		GameObject g = Named (a);
		Collider mine = ColliderOf (g), other = ColliderOf (Named (b));
		// The collision is seen from a: its collider is b's, and the contact's own collider is
		// a's.
		Collision collision = new Collision { collider = other, contacts = new[] { new ContactPoint { thisCollider = mine, otherCollider = other } } };
		foreach (string m in messages)
			g.SendMessage (m, collision, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>What the object's components hold that a player would see or hear.</summary>
	static string Details (GameObject g)
	{
		WheelCollider wheel = g.GetComponent<WheelCollider> ();
		Light light = g.GetComponent<Light> ();
		TextMesh text = g.GetComponent<TextMesh> ();
		return (g.audio ? ", sounds played: " + string.Join (" ", g.audio.played.Select (c => c == null ? "clip" : c.name)) : "")
			+ (wheel ? ", motor " + wheel.motorTorque + " brake " + wheel.brakeTorque + " steer " + wheel.steerAngle : "")
			+ (g.camera ? ", field of view " + g.camera.fieldOfView : "")
			+ (light ? ", colour " + light.color : "")
			+ (text ? ", text " + text.text : "")
			+ (g.animation && g.animation.isPlaying ? ", playing " + g.animation.playing : "")
			+ (g.rigidbody ? string.Format (", velocity ({0:0.###}, {1:0.###}, {2:0.###})", g.rigidbody.velocity.x, g.rigidbody.velocity.y, g.rigidbody.velocity.z) : "");
	}

	static void Run (string[] w)
	{
		switch (w [0]) {
		case "click":
			// Flips y from a top-left origin to Input's bottom-left one: on a 480-high screen,
			// click 400 100 puts the mouse at (400, 380).
			Input.Click (0, Number (w [1]), Screen.height - Number (w [2]));
			break;
		case "rclick":
			Input.Click (1, Input.mousePosition.x, Input.mousePosition.y);
			break;
		case "key":
			Input.PressKey (w [1].ToLowerInvariant ());
			break;
		case "axis":
			Input.SetAxis (w [1], Number (w [2]));
			break;
		case "wait":
			// A frame is 0.02 s at time scale 1, so with the frame at the end of Run, wait 1
			// covers about a second; 0.02 or less runs only that last frame.
			for (float t = 0.02f; t < Number (w [1]); t += 0.02f)
				Engine.Frame ();
			break;
		case "touch":
			Named (w [1]).SendMessage ("OnTriggerEnter", ColliderOf (Named (w [2])), SendMessageOptions.DontRequireReceiver);
			break;
		case "collide":
			Contact (w [1], w [2], "OnCollisionEnter", "OnCollisionStay");
			break;
		case "part":
			Contact (w [1], w [2], "OnCollisionExit");
			break;
		case "call":
			// A fourth word is passed as an int: call GamePlay SetGameOverWithCrash 2 ends the
			// level as a crash.
			Named (w [1]).SendMessage (w [2], w.Length > 3 ? (object)int.Parse (w [3]) : null);
			break;
		case "move":
			Named (w [1]).transform.position = new Vector3 (Number (w [2]), Number (w [3]), Number (w [4]));
			break;
		case "pref":
			PlayerPrefs.SetInt (w [1], int.Parse (w [2]));
			break;
		case "prefs":
			foreach (var p in PlayerPrefs.All)
				Console.WriteLine (p.Key + " = " + p.Value);
			break;
		case "screen":
			foreach (GUI.Drawing d in GUI.drawn)
				Console.WriteLine (d);
			break;
		case "objects":
			foreach (GameObject g in Engine.Objects)
				Console.WriteLine ((g.activeInHierarchy ? "  " : "- ") + g.name + " at " + g.transform.position + " turned " + g.transform.localEulerAngles + " scaled " + g.transform.localScale + Details (g));
			break;
		default:
			Console.WriteLine ("unknown command: " + string.Join (" ", w));
			// Returning here skips the frame, so an unknown command moves no time.
			return;
		}
		// Even the listing commands end with a frame, and Input.EndFrame in that frame clears the
		// command's key press or click.
		Engine.Frame ();
	}
}
