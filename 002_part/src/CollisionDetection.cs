/*
 * Tracks contact on this object's colliders tagged "Collider". Entry logs every contact pair and
 * sets isCollideEnter, and exit clears it. Each stay pass recomputes tag from its contacts and
 * updates isCollided.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {
	
	private bool isCollided=false;
	private bool isCollideEnter=false;
	private bool tag=false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		foreach(ContactPoint contact in collision.contacts)
		{
			Debug.Log(contact.thisCollider.name+"     "+contact.thisCollider.tag+"     "+contact.otherCollider.name+"    "+contact.otherCollider.tag);
			if(contact.thisCollider.tag=="Collider")
			{
				GameObject bd = GameObject.FindGameObjectWithTag("GamePlay");
				isCollideEnter=true;
				break;
			}
		}
	}
	void OnCollisionExit(Collision collision)
	{
		isCollideEnter = false;
		Debug.Log("Exit Stay");
	}
	
	void OnCollisionStay(Collision collision)
	{
		// The first contact on a "Collider"-tagged part sets tag and stops the loop. Once the game
		// is over, contacts are skipped and tag keeps its last value.
		foreach(ContactPoint contact in collision.contacts)
		{
			if(!GamePlayScript.isGameOver)
			{
				if(contact.thisCollider.tag=="Collider")
				{
					tag=true;
					
					break;
				}
				else
					tag=false;
				
			}
		}
		
		// isCollided becomes true on the first stay pass with such a contact and false on any pass
		// without one.
		if(tag && !isCollided)
		{
			GameObject G = GameObject.FindGameObjectWithTag("GamePlay");
			isCollided = true;
		}
		else if(!(tag))
		{	isCollided  = false;
		}
	}
}
