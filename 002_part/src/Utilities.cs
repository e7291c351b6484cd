/*
 * Forwards the message unchanged to Debug.Log, which prints it on the console.
 */
using UnityEngine;

public class Utilities
{
	public static void LogOut (string message)
	{
		Debug.Log (message);
	}
}
