/*
 * When the "Cars" object comes within 10 units, this enemy stops following its waypoints, turns
 * toward it, and flashes the directional light.
 */
using UnityEngine;
using System.Collections;

public class PlayerDetector : MonoBehaviour 
{
	public GameObject target;
	float distance;
	public Color colorRed;
	public Color selectColor;
	public Transform lightObj;
	bool lightCheck;
	// Use this for initialization
	void Start () 
	{
		target = GameObject.FindWithTag("Cars");
		lightObj =  GameObject.Find("Directional light").transform;
		colorRed = Color.red;
		// The red gets alpha 0.2 before it is used as the light color.
		colorRed.a = 0.2f;
		selectColor = colorRed;
	}
	
	// Update is called once per frame
	void Update () 
	{
		distance = Vector3.Distance(target.transform.position ,transform.position);
		if(distance < 10)
		{
			transform.LookAt(target.transform);
			// Outside that range Update re-enables waypoint following every frame.
			gameObject.GetComponent<CurrentWayPoint>().enabled = false;
			LightSwitchMethod();
		}
		else
		{
			gameObject.GetComponent<CurrentWayPoint>().enabled = true;
		}
	}
	void LightSwitchMethod()
	{
		// Nothing here resets lightCheck, so the flash runs only once for each component.
		if(!lightCheck)
		StartCoroutine(LightSwitcher(.3f));
	}
	
	IEnumerator LightSwitcher(float time)
	{
		lightCheck = true;
		yield return new WaitForSeconds(time);
		
		 // The light turns red after 0.3 s and goes back to white 1.3 s after that.
		 lightObj.GetComponent<Light>().color = selectColor;
		
        yield return new WaitForSeconds(time+1);
        
		 lightObj.GetComponent<Light>().color = Color.white;
        
		
	}
}
