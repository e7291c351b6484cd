/*
 * Drives the level-selection screen. On start it reads how many levels are unlocked from the
 * PlayerPrefs key "levels" and shows lock icons on the rest. Each frame it raycasts a mouse click
 * against the level pictures and the back button. A click on an unlocked picture loads that
 * level's scene, and a click on a locked one opens the locked-level dialogue, which then blocks
 * further clicks on the pictures and the back button. The Android Escape key and the back button
 * both load the previous scene index.
 */
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour {
	private int totalLevels = 20;
	public AudioClip sound_touch;
	RaycastHit hit;
	public GameObject[]	LevelPictures;	// pictures of every level
	public GameObject 	levelLockedDialogue;	// pop up when level locked
	public GameObject[]	Locks;	// locks on the pictures of levels
	public GameObject Backbutton;
	public GameObject loading;
	int unlockedLevels, selectedLevel;
	bool IsShowLevelLockDialogue;
	void Awake(){
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
	}
	void Start () {
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
		// A missing or zero value means the game is being run for the first time, and storing 1
		// keeps the first level playable.
		if (PlayerPrefs.GetInt("levels", 0) == 0){
			PlayerPrefs.SetInt("levels", 1);
		}
	
		unlockedLevels = PlayerPrefs.GetInt("levels");
		LevelLockDisplay(unlockedLevels);
	}
	
	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			Application.LoadLevel (Application.loadedLevel -1);
		}	

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				
		if (Input.GetMouseButtonDown (0)) {
			
			if (Physics.Raycast (ray, out hit)) {

				for (int i = 0; i<LevelPictures.Length; i++) {
					// While the locked dialogue is up, clicks on the pictures are ignored.
					if (hit.collider.gameObject == LevelPictures [i].gameObject && !IsShowLevelLockDialogue) {
						CheckLevelLocked (i);
					}
				}

				if (hit.collider.gameObject == Backbutton && !IsShowLevelLockDialogue) {
					audio.PlayOneShot (sound_touch);
					Application.LoadLevel(Application.loadedLevel -1);
				}
				
			} 
		} 
		
	}
	
	public void sound_click(){
		audio.PlayOneShot (sound_touch);
	}
	public void CheckLevelLocked (int temp){
		audio.PlayOneShot (sound_touch);
		// Picture indices start at zero, so with unlockedLevels at 3, pictures 0 to 2 load their
		// scene and picture 3 opens the dialogue.
		if (temp < unlockedLevels) {
			PlayerPrefs.Save ();
			loading.SetActive (true);
			// Picture index temp is level temp + 1, which is scene temp + 4.
			Application.LoadLevel (temp + 4);
		} else {
			levelLockedDialogue.SetActive (true);
			IsShowLevelLockDialogue = true;
			levelLockedDialogue.transform.GetChild (0).gameObject.SetActive (true);
		}
		
	}
	
	public void LevelLockDisplay (int temp){
		// The loop starts at the unlocked count, so with 3 unlocked levels it activates Locks[3]
		// onward and leaves the first three pictures without a lock.
		for (int i = temp; i<Locks.Length; i++) {
			Locks [i].SetActive (true);
		}
	}
}
