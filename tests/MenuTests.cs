/*
 * Plays the menu scenes: the main menu in scene 0, level selection in scene 1 and car selection in
 * scene 2, together with the rate-us prompt that finished rounds lead to. Tests seed PlayerPrefs
 * through Start, click at points measured from the top left, and check the loaded scene, stored
 * prefs, drawn GUI names and logged calls. checkCarUnlock is also called directly.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Jobs 1 to 6: main menu, rate-us prompt, level selection and car selection.</summary>
public class MenuTests
{
	[Fact]
	public void MainMenuScalesInRocksPlayAndLoadsLevelSelection ()
	{
		Start (0, true, ("music", 0), ("sound", 0));
		Assert.Equal (1, Pref ("ads"));
		Assert.Equal ("Score Board/score_sound1", Get<MainMenuSceneScript> ("MainMenu").skin_mainmenu_music.button.normal.background.name);
		Assert.Equal (" MainMenu/sound1", Get<MainMenuSceneScript> ("MainMenu").skin_mainmenu_sound.button.active.background.name);
		Assert.Contains ("CreateExitDialog", log.ToString ());
		// At 0.6 seconds Play is fully scaled and More is still at zero; by 2.5 seconds More is in
		// and Play is tilted about 10 degrees.
		Wait (0.6f);
		Assert.Equal (Vector3.one, Find ("PlayButton").transform.localScale);
		Assert.Equal (Vector3.zero, Find ("MoreButton").transform.localScale);
		Wait (1.9f);
		Assert.InRange (Find ("PlayButton").transform.localEulerAngles.z, 9, 10.5f);
		Assert.Equal (Vector3.one, Find ("MoreButton").transform.localScale);
		AudioSource sound = Get<AudioSource> ("MainMenu");
		// The two side clicks each play a sound without leaving; the click at 400,280 plays a
		// third and loads scene 1.
		Click (150, 400);
		Click (650, 400);
		Assert.Equal (2, sound.played.Count);
		Click (400, 280);
		Assert.Equal (3, sound.played.Count);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void ThreeFinishedRoundsStillBringTheRateUsPromptWhichBlocksTheMenu ()
	{
		Start (4);
		Get<GamePlayScript> ("GamePlay").SetGameOverWithCrash (0);
		Click (500, 260);
		Get<GamePlayScript> ("GamePlay").SetGameOverWithCrash (0);
		Click (500, 260);
		Get<GamePlayScript> ("GamePlay").SetGameOverWithCrash (1);
		Application.LoadLevel (0);
		// Two crashes and a win leave rateus at 2; the first menu frame sets it to 0 and shows the
		// prompt.
		Assert.Equal (2, Pref ("rateus"));
		Engine.Frame ();
		Assert.Equal (0, Pref ("rateus"));
		Assert.True (Drew ("Dialogs/Dialog_Rateus"));
		Wait (1);
		// While the prompt is up, this click loads nothing; once 250,300 sets rateus to -1 and
		// hides the prompt, the same click loads scene 1.
		Click (400, 280);
		Assert.Equal (0, Application.loadedLevel);
		Click (250, 300);
		Assert.Equal (-1, Pref ("rateus"));
		Assert.False (Drew ("Dialogs/Dialog_Rateus"));
		Click (400, 280);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void RateUsLaterHidesThePromptAndFreesTheButtons ()
	{
		Start (0, false, ("rateus", 2));
		Click (440, 300);
		Assert.False (Drew ("Dialogs/Dialog_Rateus"));
		Assert.False (MainMenuSceneScript.disableButtons);
		Assert.Equal (0, Pref ("rateus"));
	}

	[Fact]
	public void LevelSelectionOpensTheTappedLevel ()
	{
		// With two levels unlocked, the tap at 100,80 shows Loading and loads scene 4.
		Start (1, false, ("levels", 2));
		Assert.Contains ("MoPubAds.showAd interstitialOnSelection", log.ToString ());
		GameObject loading = Find ("Loading");
		Click (100, 80);
		Assert.True (loading.activeSelf);
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionLocksFromTheStoredCountAndTheLockDialogueBlocksTaps ()
	{
		Start (1);
		// Without a stored count, the scene writes 1, so only Lock1 is hidden; while the locked
		// dialogue is open, neither the level tap nor the back tap loads anything.
		Assert.Equal (1, Pref ("levels"));
		Assert.False (Find ("Lock1").activeSelf);
		Assert.True (Find ("Lock2").activeSelf && Find ("Lock20").activeSelf);
		Click (250, 80);
		Assert.True (Find ("LevelLockedDialogue").activeSelf && Find ("LockedMessage").activeSelf);
		Click (100, 80);
		Click (60, 440);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionBackLoadsTheMenu ()
	{
		Start (1, true);
		// Escape in an Android run and the tap at 60,440 in a default run both load scene 0.
		Key ("escape");
		Assert.Equal (0, Application.loadedLevel);
		Start (1);
		Click (60, 440);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void CarSelectionBrowsesCarsGrowingTheBars ()
	{
		Start (2, false, ("cash", 5000), ("coins", 70));
		Wait (1.1f);
		Assert.Equal (20, RectOf ("bar_steering").width, 1);
		Assert.False (Drew ("texture_lock"));
		// Moving to bus2 shows its lock, the 5000 cash, the 70 coins and the price 31000, and its
		// steering bar grows from 20 through 35 to 50.
		Click (760, 200);
		Assert.True (Find ("bus2").activeSelf);
		Assert.False (Find ("bus1").activeSelf);
		Assert.True (Drew ("texture_lockedStrip") && Drew ("texture_lock") && Drew ("skin_tapToUnlock"));
		Assert.True (Drew ("5000") && Drew ("70") && Drew (" 31000"));
		Wait (0.5f);
		Assert.Equal (35, RectOf ("bar_steering").width, 1);
		Wait (0.6f);
		Assert.Equal (50, RectOf ("bar_steering").width, 1);
		Click (10, 200);
		Assert.True (Find ("bus1").activeSelf);
	}

	[Fact]
	public void UnlockingACarWithEnoughCashStoresItAndTheRest ()
	{
		Start (2, false, ("cash", 40000));
		Click (760, 200);
		Click (450, 235);
		Assert.True (Drew ("Dialogs/Dialog_Unlock"));
		// 40000 cash minus the 31000 price leaves 9000, and car2 is stored as 1.
		Click (420, 290);
		Assert.Equal (1, Pref ("car2"));
		Assert.Equal (9000, Pref ("cash"));
		Assert.False (Drew ("texture_lock"));
	}

	[Fact]
	public void UnlockShortOfCashOrCoinsOpensTheirDialogs ()
	{
		Start (2, false, ("cash", 1000));
		Click (760, 200);
		Click (700, 450);
		// 1000 cash is short of 31000, so the cash dialog opens and car2 stays 0.
		Click (420, 290);
		Assert.True (Drew ("Dialogs/Dialog_Not_Enough_Cash"));
		Click (360, 290);
		Assert.False (Drew ("Dialogs/Dialog_Not_Enough_Cash"));
		Assert.Equal (0, Pref ("car2"));
		// Owning car2 with ample cash, the car two taps along opens NoCoins rather than the cash
		// dialog; its last path loads scene 3 without spending any cash.
		Start (2, false, ("cash", 100000), ("car2", 1));
		Click (760, 200);
		Click (760, 200);
		Click (450, 235);
		Click (250, 290);
		Assert.False (Drew ("Dialogs/Dialog_Unlock"));
		Click (450, 235);
		Click (420, 290);
		Assert.True (Drew ("Dialogs/Dialog_NoCoins"));
		Assert.False (Drew ("Dialogs/Dialog_Not_Enough_Cash"));
		Click (220, 315);
		Assert.False (Drew ("Dialogs/Dialog_NoCoins"));
		Click (450, 235);
		Click (420, 290);
		Click (450, 315);
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (100000, Pref ("cash"));
	}

	[Fact]
	public void CheckCarUnlockNamesTheFirstAffordableLockedCarFromIndexTwoDown ()
	{
		Start (2);
		// Searching down from index two, it offers bus3 and stores 70000 and 1200; once car3 is
		// owned, it offers bus2 with steer 23; with both owned, it names none and stores 0 cash.
		Assert.Equal ("bus3", CarSelectionSceneScript.checkCarUnlock (80000, 1500));
		Assert.Equal (70000, Pref ("checkCarUnlock_Cash"));
		Assert.Equal (1200, Pref ("checkCarUnlock_Coins"));
		PlayerPrefs.SetInt ("car3", 1);
		Assert.Equal ("bus2", CarSelectionSceneScript.checkCarUnlock (80000, 1500));
		Assert.Equal (23, Pref ("checkCarUnlock_steer"));
		PlayerPrefs.SetInt ("car2", 1);
		Assert.Equal ("", CarSelectionSceneScript.checkCarUnlock (200000, 5000));
		Assert.Equal (0, Pref ("checkCarUnlock_Cash"));
	}

	[Fact]
	public void PlayStoresTheCarAndLoadsTheLevel ()
	{
		Start (2, false, ("level", 5));
		// Play stores bus1 with steer 20, engine 55 and carscore 250, then loads the scene held in
		// level; for level 14, Loading2 shows the lives text.
		Click (700, 450);
		Assert.Equal ("bus1", PlayerPrefs.GetString ("selected_car"));
		Assert.Equal (20, Pref ("steer"));
		Assert.Equal (55, Pref ("engine"));
		Assert.Equal (250, Pref ("carscore"));
		Assert.Equal (5, Application.loadedLevel);
		Start (2, false, ("level", 14));
		GameObject loading2 = Find ("Loading2");
		TextMesh lives = Get<TextMesh> ("LoadingLives");
		Click (700, 450);
		Assert.True (loading2.activeSelf);
		Assert.Equal ("You have 3 life", lives.text);
		Assert.Equal (14, Application.loadedLevel);
		Start (2);
		Click (10, 450);
		Assert.Equal (1, Application.loadedLevel);
	}
}
