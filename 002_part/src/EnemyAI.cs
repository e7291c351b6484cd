using UnityEngine;

public class EnemyAI : MonoBehaviour {
	
	public Transform target;
	public int moveSpeed;
	public int rotationSpeed;
	
	public int maxdistance;
	private GameObject go;
	
	private Transform myTransform;

	void Awake() 
	{
		myTransform = transform;// cache transform
	}
	
	// Use this for initialization
	void Start () 
	{
		go = GameObject.FindGameObjectWithTag ("Cars");// target the player by tag
		
		target = go.transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Debug.DrawLine(target.position, myTransform.position, Color.red);
		
		// Turns a rotationSpeed * deltaTime fraction toward the player each frame.
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
	
		// Moves only while farther than maxdistance, so it holds at that range.
		if (Vector3.Distance(target.position, myTransform.position) > maxdistance) {
		
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			
		}
	}
	
}
