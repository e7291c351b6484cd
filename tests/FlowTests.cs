/*
 * Drives the level scene through pause, restart, exit, win and loss, and draws the notice and help
 * dialogs through Owner without loading a scene. Each test begins with Start or Engine.Reset, so
 * no scene or prefs carry over. Results are read from what GUI drew, the stored PlayerPrefs ints,
 * Application.loadedLevel and Time.timeScale.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Job 21, the level's game flow, and job 24, the dialogs no screen opens.</summary>
public class FlowTests
{
	/// <summary>Draws the given dialogs, as an owner's OnGUI would.</summary>
	public class Owner : MonoBehaviour
	{
		/// <summary>
		/// Must be set before the first Engine.Frame, since OnGUI calls it without a null check.
		/// </summary>
		public System.Action draw;
		void OnGUI () { draw (); }
	}

	[Fact]
	public void EscapePausesAndMenuAsksBeforeLeaving ()
	{
		Start (4);
		// Escape pauses within one frame: the paused flag, timeScale 0 and the pause dialog are
		// all expected together.
		Key ("escape");
		Assert.True (GamePlayScript.isGamePaused);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Drew ("_newGrafix/Dialogs/dia_pause"));
		Click (350, 250);
		Assert.Equal (new Rect (200, 115, 400, 250), RectOf ("Dialogs/Dialog_Restart"));
		// This click leaves the Restart question and goes back to the pause dialog.
		Click (430, 290);
		Assert.True (Drew ("_newGrafix/Dialogs/dia_pause"));
		Click (220, 250);
		Assert.Equal (new Rect (200, 115, 400, 250), RectOf ("Dialogs/Dialog_Exit"));
		// Confirming exit loads scene 0 and must put timeScale back to 1, so the menu does not
		// start frozen.
		Click (250, 284);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PauseResumesRestartsAndGoesBackFromTheExitQuestion ()
	{
		Start (5);
		Key ("escape");
		Click (475, 250);
		Assert.False (GamePlayScript.isGamePaused || Drew ("_newGrafix/Dialogs/dia_pause"));
		Assert.Equal (1, Time.timeScale);
		Key ("escape");
		Click (220, 250);
		// Backing out of the exit question returns to the pause dialog instead of loading the
		// menu.
		Click (440, 284);
		Assert.False (Drew ("Dialogs/Dialog_Exit"));
		Assert.True (Drew ("_newGrafix/Dialogs/dia_pause"));
		// Held so the later assert can show that restarting scene 5 builds a new GamePlay object.
		GameObject gamePlay = Find ("GamePlay");
		Click (350, 250);
		Click (250, 290);
		Assert.Equal (5, Application.loadedLevel);
		Assert.NotSame (gamePlay, Find ("GamePlay"));
		Assert.False (GamePlayScript.isGamePaused);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void WinShowsStarsWithSoundUnlocksAndNextLoadsTheNextLevel ()
	{
		// With levels at 1, this win on scene 4 raises levels to 2 and sets rateus to 1; two
		// seconds later three sounds have played, the last one sound_star.
		Start (4, false, ("levels", 1));
		AudioSource audio = Get<AudioSource> ("GamePlay");
		Get<GamePlayScript> ("GamePlay").SetGameOverWithCrash (1);
		Assert.Equal (2, Pref ("levels"));
		Assert.Equal (1, Pref ("rateus"));
		Wait (2);
		Assert.Equal (3, audio.played.Count);
		Assert.Equal ("sound_star", audio.played [2].name);
		Assert.True (Drew ("Game Over/gamecomplete dialog"));
		Click (510, 260);
		Assert.Equal (5, Application.loadedLevel);
	}

	/// <summary>
	/// Rows: a win on scene 7 gives three stars and three sounds with Next shown, a win on scene 8
	/// gives three without Next, and a crash on scene 4 gives none.
	/// </summary>
	[Theory]
	[InlineData (7, 1, 3, true)]
	[InlineData (8, 1, 3, false)]
	[InlineData (4, 0, 0, false)]
	public void StarSoundsFollowTheStarsAndNextShowsBelowScene8Only (int scene, int crash, int stars, bool next)
	{
		Start (scene);
		AudioSource audio = Get<AudioSource> ("GamePlay");
		Get<GamePlayScript> ("GamePlay").SetGameOverWithCrash (crash);
		Wait (2);
		Assert.Equal (stars, audio.played.Count);
		Assert.Equal (stars, GUI.drawn.Count (d => d.what == "Game Over/texture_star2"));
		Assert.Equal (next, Drew ("GUISkins/Game Play/Button_Next"));
		Assert.True (Drew (crash == 1 ? "Game Over/gamecomplete dialog" : "Game Over/gameover dialog"));
		Click (190, 260);
		Assert.Equal (0, Application.loadedLevel);
	}

	/// <summary>
	/// Every row must leave levels and rateus as stored: a win on scene 4 with levels 3, a win on
	/// scene 23 with levels 20, and a crash on scene 6.
	/// </summary>
	[Theory]
	[InlineData (4, 3, 1)]
	[InlineData (23, 20, 1)]
	[InlineData (6, 3, 0)]
	public void LevelsGrowOnlyOnAWinOfTheHighestLevelBelow20 (int scene, int levels, int crash)
	{
		Start (scene, false, ("levels", levels), ("rateus", -1));
		Get<GamePlayScript> ("GamePlay").SetGameOverWithCrash (crash);
		Assert.Equal (levels, Pref ("levels"));
		Assert.Equal (-1, Pref ("rateus"));
	}

	[Fact]
	public void NoticesHideOnOkAndHelpRaisesItsButton ()
	{
		// The dialogs are made directly and drawn each frame by an Owner named Dialogs.
		Engine.Reset ();
		LevelLockedDialog locked = new LevelLockedDialog ();
		NotEnoughCoinsDialog coins = new NotEnoughCoinsDialog ();
		control_help help = new control_help ();
		help.rect = new Rect (100, 50, 600, 380);
		bool ok = false;
		help.button_k += () => ok = true;
		locked.Show ();
		coins.Show ();
		help.showed ();
		new GameObject ("Dialogs").AddComponent<Owner> ().draw = () => {
			locked.OnGUI ();
			coins.OnGUI ();
			help.OnGUI ();
		};
		Engine.Frame ();
		Assert.True (Drew ("Dialogs/Dialog_Level_Locked") && Drew ("Dialogs/Dialog_Not_Enough_Coins"));
		Assert.Equal (new Rect (100, 50, 600, 380), RectOf ("Dialogs/help"));
		// Each OK click hides its notice; the click at 460,315 raises help's button_k, which sets
		// ok.
		Click (335, 295);
		Assert.False (locked.isShown || Drew ("Dialogs/Dialog_Level_Locked"));
		Click (360, 315);
		Assert.False (coins.isShown);
		Click (460, 315);
		Assert.True (ok);
	}
}
