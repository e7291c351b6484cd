/*
 * Tracks how many enemy tanks the player has destroyed against a per-level target. The target is
 * read from a table indexed by the loaded scene. Once the count reaches it, the object tagged
 * "GamePlay" is told once that the level is complete. Other code raises static flags that trigger
 * a delayed smoke removal and a reload of the enemy prefab.
 */
using UnityEngine;
using System.Collections;

public class EnemyTankController : MonoBehaviour 
{
	public GameObject enemyTanks;
	public string enemyTankName;
	public GameObject temp;
	public GameObject temp2;
	int enemyTankIncrement;
	public Vector3[] tankLocations;
	/// <summary>
	/// Static, so any script can request a reload, and Update clears it after one frame.
	/// </summary>
	public static bool reInstantiateEnemy;
	public Transform smokeObject;
	public static bool smokeCheck;
	public GameObject SmokeAnStarted;
	public int[] enemyTanksCount;
	public int enemyTanksInLevels;
	int enemyInLevel;
	bool levelCompleteCheck;
	public Texture2D targetBar;
	public GUISkin guiSkin;
	[SerializeField]private GUIStyle customStyle;
	GUISizer.GUIParams healthLable = new GUISizer.GUIParams(GUISizer.PositionDef.topMiddle, "Target = ");
	// Use this for initialization
	void Start () 
	{
		// Puts the time scale back to normal at the start of every scene.
		Time.timeScale = 1;
		
		enemyTanksCount = new int[] { 0,0,0,0,1,2,2,2,3,3,4,4,4,3,3,2,2,2,3,4,4,4,4,4};

		// The table holds 24 entries, so only scene indexes 0 to 23 have a target.
		enemyTanksInLevels = enemyTanksCount[Application.loadedLevel];
		guiSkin = Resources.Load("Bullet/lableHealth") as GUISkin;
		targetBar = Resources.Load("_tank/tanktargetgui") as Texture2D;
		
		customStyle.font = Resources.Load("Fonts/exo/Exo-ExtraBold-Italic") as Font;
		customStyle.fontSize = 25;
		customStyle.normal.textColor = Color.black;
		
		Debug.Log("<color=red>Array Size = </color>"+enemyTanksCount.Length+" = "+Application.loadedLevel);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// levelCompleteCheck makes the message go out only once, and a level whose target is 0
		// completes on its first frame.
		if(enemyInLevel == enemyTanksInLevels && !levelCompleteCheck)
		{
			Debug.Log("Level complete");
			GameObject.FindGameObjectWithTag("GamePlay").SendMessage("CompleteAllSuccess");
			levelCompleteCheck = true;
		}
		if(smokeCheck)
		{
			// The smoke is found by object name at the moment of the request and destroyed two
			// seconds later.
			SmokeAnStarted = GameObject.Find("SmokeAnimationStarted");
			StartCoroutine(SmokeDestroy(2));
			smokeCheck = false;
		}
		if(Input.GetKeyDown("return"))
		{

		}
		if(reInstantiateEnemy)
		{
			reInstantiateEnemy = false;
			// The prefab is loaded from the Resources path "Bullet/" followed by enemyTankName.
			enemyTanks = Resources.Load("Bullet/"+enemyTankName) as GameObject;
		}
	}
	IEnumerator TankGenerator(float time)
	{
		yield return new WaitForSeconds(time);
		temp = Instantiate(enemyTanks, enemyTanks.transform.position, enemyTanks.transform.rotation) as GameObject;
	}
	
	IEnumerator SmokeDestroy(float time)
	{
		yield return new WaitForSeconds(time);
		Destroy(SmokeAnStarted);
	}
	/// <summary>
	/// Called once for each destroyed enemy, and Update compares this count with
	/// enemyTanksInLevels.
	/// </summary>
	public void TankCounterForCompleteMission()
	{
		enemyInLevel++;
		Debug.Log("Counter Tank Enemy = "+enemyInLevel);
	}
	void OnGUI()
	{
		GUI.skin = guiSkin;
		// The target bar is drawn at half its texture size at (10, 200), with the label placed
		// over it.
		GUI.DrawTexture(new Rect(10,200,targetBar.width/2, targetBar.height/2), targetBar);
		GUI.Label(new Rect(115, 200+10, 200, 100), "Target "+enemyTanksInLevels
);
	}
}
