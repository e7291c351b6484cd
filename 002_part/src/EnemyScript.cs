/*
 * Drives an enemy that keeps turning toward the object tagged "Cars" and moves forward until it is
 * within MinDist.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour 
{
	public Transform target;
	public float MoveSpeed;
	public float MaxDist;
	public float MinDist;  
	public GameObject bullet;
	public GameObject smokeAnimation;
	GameObject temp;
	public GameObject PostionBullet;
	Vector3 pos;
	bool shootCheck = false;
	// Use this for initialization
	void Start () 
	{
		 // Start throws if no object tagged "Cars" exists.
		 target = GameObject.FindWithTag("Cars").transform;

	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.LookAt(target);//look at the player
		// Movement stops once the distance drops below MinDist.
		if(Vector3.Distance(transform.position, target.transform.position) >= MinDist)
		{
			transform.position +=transform.forward *MoveSpeed*Time.deltaTime;
			if(Vector3.Distance(transform.position, target.position) <= MaxDist)
			{
			}
		}
		// Only the object named "EnemyTank2" fires when Return is pressed.
		if(Input.GetKeyDown("return") && gameObject.name == "EnemyTank2")
		{
			Debug.Log("its hit");
			
			// The bullet is made a child of the tank and launched at 40 units per second along the
			// tank's forward axis.
			temp = (GameObject)Instantiate(bullet, PostionBullet.transform.position,Quaternion.identity);
			temp.transform.parent = transform;
			temp.transform.localScale = new Vector3(.01333333f,.01333333f,.01333333f);
			temp.rigidbody.velocity = transform.forward * 40;
			
			temp = (GameObject)Instantiate(smokeAnimation,PostionBullet.transform.position,gameObject.transform.rotation);
			
			temp.transform.parent = transform;
			temp.transform.localScale = new Vector3(.033f,.033f,.033f);
			// The smoke spawns at the muzzle point with the tank's rotation and is destroyed after
			// half a second.
			Destroy(temp,.5f);
			shootCheck = true;
			
		}
	}
	void OnCollisionEnter(Collision col)
	{
		Utilities.LogOut(col.transform.name);
	}
}
