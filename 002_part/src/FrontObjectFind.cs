using UnityEngine;

public class FrontObjectFind : MonoBehaviour 
{
	Vector3 fwd;
	RaycastHit hit;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		fwd = transform.TransformDirection(Vector3.forward);
		// Logs the first collider hit within 100 units straight ahead, every frame.
		if(Physics.Raycast(transform.position, fwd, out hit, 100))
		{
			Utilities.LogOut(transform.name+ "=" + hit.collider.name);
		}
	}
}
