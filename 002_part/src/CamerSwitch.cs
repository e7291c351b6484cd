using UnityEngine;
/// <summary>
/// Holds both cameras, the aim sprite and a clip; Update only polls the left mouse button.
/// </summary>
public class CamerSwitch : MonoBehaviour 
{
	bool FlagForCameraChange;
	public GameObject InsideCamera;
	public Camera UpperCamera;
	public Transform aimSprite;
	bool checkCamera;
	public AudioClip clip;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
		}
	}
}
