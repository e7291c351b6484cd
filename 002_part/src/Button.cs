using UnityEngine;

/// <summary>
/// A menu button in the scene: raises its event when the left mouse button goes down over it.
/// </summary>
public class Button : MonoBehaviour
{
	public delegate void OnClickEvent ();

	public event OnClickEvent TouchDown_Click_Event;

	void Update ()
	{
		// The main menu disables its buttons while the rate-us prompt shows.
		if (!MainMenuSceneScript.disableButtons && Input.GetMouseButtonDown (0) && Mybutton.HitChecker (gameObject)) {
			TouchDown_Click_Event ();
		}
	}
}
