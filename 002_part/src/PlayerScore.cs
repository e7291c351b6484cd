using UnityEngine;

public class PlayerScore : MonoBehaviour {
	int addScore = 0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Adds a to a running total and logs it. A negative a lowers the total.
	/// </summary>
	public void PlayerScoreCalculate(int a){
		addScore += a;
		Debug.Log(addScore);
	}
}
