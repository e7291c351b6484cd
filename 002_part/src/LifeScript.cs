/*
 * Keeps the life-bar children and removes one of them, in child order, on each call to
 * DestroyLifeBar.
 */
using UnityEngine;

public class LifeScript : MonoBehaviour 
{
	public Transform[] lifeChilds;
	public int lifeLost;
	// Use this for initialization
	void Start () 
	{
		// The array holds five slots, so at most five children fit, and DestroyLifeBar can be
		// called at most five times.
		lifeChilds = new Transform[5];
		WithForLoop();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void WithForLoop()
	{
		int lengthChilds = transform.childCount;
		for(int i = 0; i< lengthChilds;i++)
		{
			lifeChilds[i] = transform.GetChild(i).transform;
		}
	}
	public void DestroyLifeBar()
	{
		if(lifeChilds[lifeLost] != null)
			Destroy(lifeChilds[lifeLost].gameObject);
		lifeLost++;
	}
}
