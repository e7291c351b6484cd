/*
 * The Return key shows or hides the alternate camera and the aim sprite together, and checkCamera
 * remembers which state they are in.
 */
using UnityEngine;

public class ChangeCameraView : MonoBehaviour 
{
	public Transform changeCamera;
	public Transform aimSprite;
	bool checkCamera;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown("return"))
		{
			// checkCamera starts false, so the first press shows both objects.
			if(!checkCamera)
			{
				changeCamera.gameObject.SetActive(true);
				aimSprite.gameObject.SetActive(true);
				checkCamera = true;
			}
			else
			{
				changeCamera.gameObject.SetActive(false);
				aimSprite.gameObject.SetActive(false);
				checkCamera = false;
			}
		}
	}
}
