/*
 * Any collider entering a checkpoint hides that checkpoint and sets a flag shared by every
 * checkpoint; breakcondition clears it and returns false.
 */
using UnityEngine;

public class Checkpoints : MonoBehaviour {
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	
	
	static public bool flag = false;

	void OnTriggerEnter(Collider C)
	{
		flag = true;
		gameObject.SetActive(false);
		Debug.Log("somthing enter in cube");
		
	}
	
	
	public bool condition()
	{
		return flag  ;
	}
	
	public bool breakcondition()
	{
		flag  = false;
		return flag ;
	}	
}
