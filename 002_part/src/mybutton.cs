/*
 * Reports whether the mouse ray through the main camera or a given camera hits the button
 * GameObject first.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour 
{
	RaycastHit hit;	
	Ray ray;

	/// <summary>
	/// The static methods go through this instance, so they depend on Start having run.
	/// </summary>
	public static Mybutton mybutton;
	// Use this for initialization
	void Start () 
	{
		mybutton = new Mybutton();
	}
	public static bool HitChecker(GameObject button)
	{
		return mybutton.Basichit(button);
	}
	public static bool HitChecker(GameObject button, Camera hcamera)
	{
		return mybutton.Basichit(button, hcamera);
	}

	public bool Basichit(GameObject button)
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// Only the nearest collider counts, so a collider in front of the button makes the result
		// false.
		if(Physics.Raycast(ray, out hit))
		{
			if(hit.collider.gameObject == button)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}
	public bool Basichit(GameObject button,Camera camera)
	{
		// Same check as the other overload, but the ray comes from the given camera instead of
		// Camera.main.
		ray = camera.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit))
		{
			if(hit.collider.gameObject == button)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}
}
