using UnityEngine;

/// <summary>
/// The level's game flow on the GamePlay object: pause with its confirmations, and the game-over
/// dialog, which unlocks the next level after a win.
/// </summary>
public class GamePlayScript : MonoBehaviour
{
	public static bool isGameOver, isCrashed, isGamePaused;
	public AudioClip sound_star;

	private GameOverDialog gameOverDialog;
	private GamePauseDialog gamePauseDialog;
	private ConfirmationRestartDialog confirmationRestartDialog;
	private ConfirmationExitDialog confirmationExitDialog;

	void Start ()
	{
		isGameOver = isCrashed = isGamePaused = false;
		Time.timeScale = 1;

		gameOverDialog = new GameOverDialog ();
		gameOverDialog.Button_Restart_OnClick += Restart_Level;
		gameOverDialog.Button_MainMenu_OnClick += Load_MainMenu;
		gameOverDialog.Button_Next_OnClick += Next_Level;
		gameOverDialog.Audio_Star += Audio_Star;

		gamePauseDialog = new GamePauseDialog ();
		gamePauseDialog.Button_Resume_OnClick += Pause_Resume_OnClick;
		gamePauseDialog.Button_Restart_OnClick += Pause_Restart_OnClick;
		gamePauseDialog.Button_MainMenu_OnClick += Pause_MainMenu_OnClick;

		confirmationRestartDialog = new ConfirmationRestartDialog ();
		confirmationRestartDialog.Restart_Button_Yes_OnClick += Restart_Level;
		confirmationRestartDialog.Restart_Button_No_OnClick += Confirmation_No_OnClick;

		confirmationExitDialog = new ConfirmationExitDialog ();
		confirmationExitDialog.Exit_Button_Yes_OnClick += Load_MainMenu;
		confirmationExitDialog.Exit_Button_No_OnClick += Confirmation_No_OnClick;
	}

	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape) && !isGameOver && !isGamePaused) {
			isGamePaused = true;
			Time.timeScale = 0;
			gamePauseDialog.Show ();
		}
		// Reveals the stars one by one.
		if (gameOverDialog.isShown)
			gameOverDialog.Update ();
	}

	void OnGUI ()
	{
		gameOverDialog.OnGUI ();
		gamePauseDialog.OnGUI ();
		confirmationRestartDialog.OnGUI ();
		confirmationExitDialog.OnGUI ();
	}

	/// <summary>
	/// 1 is a win, anything else a crash. A win on the highest unlocked level (scene "levels" + 3)
	/// unlocks the next one, up to 20; every finished round counts toward the rate-us prompt.
	/// </summary>
	public void SetGameOverWithCrash (int crash)
	{
		isGameOver = true;
		isCrashed = crash != 1;
		int levels = PlayerPrefs.GetInt ("levels");
		if (!isCrashed && Application.loadedLevel == levels + 3 && levels < 20)
			PlayerPrefs.SetInt ("levels", levels + 1);
		int rateus = PlayerPrefs.GetInt ("rateus", 0);
		if (rateus != -1 && rateus < 2)
			PlayerPrefs.SetInt ("rateus", rateus + 1);
		PlayerPrefs.Save ();
		gameOverDialog.Show (crash, isCrashed ? 0 : 3);
	}

	void CompleteAllSuccess ()
	{
		SetGameOverWithCrash (1);
	}

	void Restart_Level ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	void Load_MainMenu ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}

	void Next_Level ()
	{
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	void Audio_Star ()
	{
		audio.PlayOneShot (sound_star);
	}

	void Pause_Resume_OnClick ()
	{
		gamePauseDialog.Hide ();
		isGamePaused = false;
		Time.timeScale = 1;
	}

	void Pause_Restart_OnClick ()
	{
		gamePauseDialog.Hide ();
		confirmationRestartDialog.Show ();
	}

	void Pause_MainMenu_OnClick ()
	{
		gamePauseDialog.Hide ();
		confirmationExitDialog.Show ();
	}

	void Confirmation_No_OnClick ()
	{
		confirmationRestartDialog.Hide ();
		confirmationExitDialog.Hide ();
		gamePauseDialog.Show ();
	}
}
