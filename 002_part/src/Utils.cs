using UnityEngine;

/// <summary>
/// Layout helpers: every screen is laid out for 800 x 480 and scaled to the real screen.
/// </summary>
public class Utils
{
	public static float getX (float x)
	{
		return x * Screen.width / 800f;
	}

	public static float getY (float y)
	{
		return y * Screen.height / 480f;
	}
}
