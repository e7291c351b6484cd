using UnityEngine;

/// <summary>
/// Counts seconds from its last start; Toggle fires once each time the interval has passed.
/// </summary>
public class Timer : MonoBehaviour
{
	public float interval;
	private float startTime;

	public void Start ()
	{
		reset ();
	}

	public void reset ()
	{
		startTime = Time.time;
	}

	public float GetElapsedSeconds ()
	{
		return Time.time - startTime;
	}

	public bool Toggle ()
	{
		if (GetElapsedSeconds () < interval)
			return false;
		reset ();
		return true;
	}
}
