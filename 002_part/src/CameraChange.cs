/*
 * Moves this object toward a hip or aim position and sets the main camera's field of view to
 * match, with the right mouse button toggling between the two. Update eases the local position
 * toward goodPos every frame, and Aim and DeAim only swap that target and the aiming flag.
 */
using UnityEngine;


public class CameraChange : MonoBehaviour 
{
	public Camera mainCamera;
	public float zoomSpeed;
	bool aiming;
	public Vector3 hipPos;
	public Vector3 aimPos;
	Vector3 goodPos;
	public float FOV = 60.0f;
	public float ZoomFOV = 40;
	void Awake () 
	{
		// hipPos must already be set when Awake runs, because goodPos starts there.
		goodPos = hipPos;
	}
	
	
	void Update ()
	{
		// Each frame covers the fraction deltaTime*zoomSpeed of the remaining gap, so with
		// zoomSpeed 10 at 0.02 s it moves 20 percent of the way.
		transform.localPosition = Vector3.Lerp(transform.localPosition, goodPos, Time.deltaTime * zoomSpeed);
		
		if(Input.GetMouseButtonDown(1))
		{
			if(aiming)
			{
				DeAim();
			}
			else if(!aiming)
			{
				Aim();
			}
		}
		if(aiming)
		{
			// The field of view only ever grows here, so coming from 60 it passes 40 on the first
			// frame and is clamped straight to ZoomFOV.
			mainCamera.camera.fieldOfView += ZoomFOV * Time.deltaTime / .5f;
			if(mainCamera.camera.fieldOfView > ZoomFOV)
			{
				mainCamera.camera.fieldOfView = ZoomFOV;
			}
		}
		else
		{
			// Growth is FOV/0.5 per second, so going from 40 to 60 takes about a sixth of a second
			// before the clamp stops it.
			mainCamera.camera.fieldOfView += FOV * Time.deltaTime / 0.5f;
			if(mainCamera.camera.fieldOfView > FOV)
			{
				mainCamera.camera.fieldOfView = FOV;
			}
		}
	}
	void Aim()
	{
		aiming = true;
		goodPos = aimPos;
		Debug.Log("Aiming");
	}
	void DeAim()
	{
		aiming = false;
		goodPos = hipPos;
		Debug.Log("De Aiming");
	}
}
