using UnityEngine;

public class Enemies : MonoBehaviour 
{
	public GameObject target;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves 2 units per second toward the target while facing it.
		transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime*2);
		transform.LookAt(target.transform);
	}
}
