// Replacement for the iTween tween library, written from the main menu's calls alone (not the
// library's code). Each call adds a tween to the target that works frame by frame: after the delay,
// over the time, along the ease; at the end of a tween that does not loop, "oncomplete" is sent to
// "oncompletetarget" (the target itself when none is given).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInOutBounce }
	public enum LoopType { none, pingPong }

	private string method;
	private Hashtable args;
	private Vector3 from, to;
	private float delay, time = 1, elapsed;
	private EaseType easeType;
	private LoopType loopType;
	private bool running;

	/// <summary>Pairs of key and value into a table.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>From the current local scale to "scale".</summary>
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }

	/// <summary>From the current local rotation to the Euler angles "rotation".</summary>
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, "rotation", args); }

	/// <summary>Swings by "amount" degrees and dies back to the start.</summary>
	public static void PunchRotation (GameObject target, Hashtable args) { Launch (target, "punch", args); }

	/// <summary>Shakes within "amount" degrees and settles back to the start.</summary>
	public static void ShakeRotation (GameObject target, Hashtable args) { Launch (target, "shake", args); }

	static void Launch (GameObject target, string method, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.method = method;
		tween.args = args;
		tween.to = (Vector3)args [method == "scale" || method == "rotation" ? method : "amount"];
		if (args.Contains ("time"))
			tween.time = (float)args ["time"];
		if (args.Contains ("delay"))
			tween.delay = (float)args ["delay"];
		if (args.Contains ("easetype"))
			tween.easeType = (EaseType)args ["easetype"];
		if (args.Contains ("looptype"))
			tween.loopType = (LoopType)args ["looptype"];
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!running) {
			running = true;
			Vector3 e = transform.localEulerAngles;
			from = method == "scale" ? transform.localScale : new Vector3 (Signed (e.x), Signed (e.y), Signed (e.z));
		}
		// pingPong runs 0 to 1 and back without end.
		float p = (elapsed - delay) / time;
		p = loopType == LoopType.pingPong ? (p % 2 > 1 ? 2 - p % 2 : p % 2) : Mathf.Clamp01 (p);
		switch (method) {
		case "scale":
			transform.localScale = from + (to - from) * Ease (p);
			break;
		case "rotation":
			transform.localEulerAngles = from + (to - from) * Ease (p);
			break;
		case "punch":
			transform.localEulerAngles = from + to * (System.MathF.Sin (p * 4 * System.MathF.PI) * (1 - p));
			break;
		default:
			transform.localEulerAngles = from + Vector3.Scale (to, new Vector3 (Random.Range (-1f, 1f), Random.Range (-1f, 1f), Random.Range (-1f, 1f))) * (1 - p);
			break;
		}
		if (p >= 1 && loopType == LoopType.none) {
			GameObject target = args.Contains ("oncompletetarget") ? (GameObject)args ["oncompletetarget"] : gameObject;
			if (args.Contains ("oncomplete"))
				target.SendMessage ((string)args ["oncomplete"], null, SendMessageOptions.DontRequireReceiver);
			Destroy (this);
		}
	}

	static float Signed (float degrees)
	{
		return degrees > 180 ? degrees - 360 : degrees;
	}

	float Ease (float p)
	{
		switch (easeType) {
		case EaseType.easeOutBack:
			float t = p - 1;
			return t * t * (2.70158f * t + 1.70158f) + 1;
		case EaseType.easeInOutBounce:
			return p < 0.5f ? (1 - Bounce (1 - 2 * p)) / 2 : (1 + Bounce (2 * p - 1)) / 2;
		default:
			return p;
		}
	}

	static float Bounce (float t)
	{
		if (t < 1 / 2.75f)
			return 7.5625f * t * t;
		if (t < 2 / 2.75f)
			return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if (t < 2.5f / 2.75f)
			return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}
}
