/*
 * Runs a car-picking screen that shows one car model at a time with animated steering and engine
 * bars, the car's cash and coin price, and the player's totals. The player can browse, unlock a
 * car with saved cash and coins, or start the saved level. Start fills the static per-car tables,
 * and it must run before OnGUI or checkCarUnlock index them. Unlock flags, balances and the chosen
 * car's stats are kept in PlayerPrefs under keys such as "car2", "cash" and "steer", which is how
 * they reach other scenes. While a dialog is open, enableGUI is false, so the screen's own buttons
 * stop responding.
 */
using UnityEngine;

public class CarSelectionSceneScript : MonoBehaviour
{
		public GUISkin skin_button_buycash;
		public GUISkin skin_button_buycoins;
		public GUISkin skin_button_next, skin_button_prev;
		public GUISkin skin_button_back;
		public GUISkin skin_button_play;
		public GUISkin skin_tapToUnlock;
		public Texture2D box_coins, box_cash, box_specs;
		public Texture2D bar_steering, bar_engine, bar_steering_back, bar_engine_back;
		public Texture2D texture_lockedStrip, texture_lock;
		public Texture2D texture_carselect, texture_background;
		/// <summary>
		/// Car models in index order. Index i pairs with entry i of each static table and with the
		/// PlayerPrefs key "car" + (i + 1), so no more than four cars fit the four-entry tables.
		/// </summary>
		public GameObject[] cars;
		/// <summary>
		/// These per-car tables are static so other scripts can read them once Start has filled
		/// them. carSteerValues and carEngineValues are bar lengths in percent, and steerValues and
		/// engineValues are the stats saved when Play is pressed.
		/// </summary>
		public static int[] cashValues;
		public static int[] coinValues;
		public static int[] carScoreValues;
		public static int[] carSteerValues;
		public static int[] carEngineValues;
		public static int[] steerValues;
		public static int[] engineValues;
		public static int[] isFourWheelDrive;
		private int currentIndex, previousIndex;
		/// <summary>
		/// Bar widths in pixels shown before the last browse, used as the start point of the Lerp.
		/// </summary>
		private float oldSteerValue, oldEngineValue;
		private int totalCoins, totalCash;
		private int dialogIndex;
		private bool isCurrentCarLocked;
		private bool enableGUI;
		private NoCoinsDialog noCoinsDialog;
		private NotEnoughCashDialog notEnoughCashDialog;
		private NotEnoughCoinsDialog notEnoughCoinsDialog;
		private UnlockCarDialog unlockCarDialog;
		private Timer time;
		public GameObject texture_loading, texture_loading2;
		public AudioClip sound_touch, sound_carselect;
		/// <summary>
		/// Set once the deferred level load has been requested, so OnGUI calls LoadLevel only once.
		/// </summary>
		private bool hasNewLevelLoaded;
		/// <summary>
		/// Only indices 2 and then 1 are tried. The first car that is still locked and affordable
		/// has its price and stats saved under "checkCarUnlock_" keys and its name returned; if
		/// none qualifies, the result is empty. With cash 80000, coins 1500 and both cars locked it
		/// returns "bus3". With coins 0, index 2 fails the 1200-coin check and it returns "bus2".
		/// </summary>
		public static string checkCarUnlock (int cash, int coins)
		{
				string selected_car = string.Empty;
				// Earlier results are cleared first, so a call that finds nothing leaves no old
				// car name behind.
				PlayerPrefs.SetString ("checkCarUnlock_Name", string.Empty);
				PlayerPrefs.SetInt ("checkCarUnlock_Cash", 0);
				PlayerPrefs.SetString ("checkCarUnlock_Coins", string.Empty);

				for (int i = 2; i > 0; i--) {
						if (cash >= cashValues [i] && coins >= coinValues [i] && PlayerPrefs.GetInt ("car" + (i + 1)) < 1) {
								selected_car = "bus" + (i + 1);
								PlayerPrefs.SetString ("checkCarUnlock_Name", selected_car);
								PlayerPrefs.SetInt ("checkCarUnlock_Cash", cashValues [i]);
								PlayerPrefs.SetInt ("checkCarUnlock_Coins", coinValues [i]);
								PlayerPrefs.SetInt("checkCarUnlock_car", i+1);
								PlayerPrefs.SetString ("checkCarUnlock_selected_car",selected_car);
								PlayerPrefs.SetInt ("checkCarUnlock_steer", steerValues [i]);
								PlayerPrefs.SetInt ("checkCarUnlock_engine", engineValues [i]);
								PlayerPrefs.SetInt ("checkCarUnlock_carscore", carScoreValues [i]);
								PlayerPrefs.SetInt ("checkCarUnlock_fourwheeldrive", isFourWheelDrive [i]);
								PlayerPrefs.Save ();
								break;
						}
				}
				PlayerPrefs.Save ();

				return selected_car;
		}

		// Use this for initialization
		void Start ()
		{
				// Dialogs are created first so their click handlers are wired before the first
				// OnGUI.
				InitializeDialogs ();

				Screen.orientation = ScreenOrientation.Landscape;
				oldSteerValue = oldEngineValue = 0;
				// The first car is always marked unlocked, which is why isCurrentCarLocked starts
				// false with car 0 shown.
				PlayerPrefs.SetInt ("car1", 1);
				PlayerPrefs.Save ();

				isCurrentCarLocked = false;
				
				time = (Timer)GameObject.Find ("Timer").GetComponent ("Timer");
				time.Start ();

				for (int i = 0; i < cars.Length; i++) {
						cars [i].SetActive (false);
				}
				cars [0].SetActive (true);

				currentIndex = previousIndex = 0;

				int len = 4;
				cashValues = new int[len];
				coinValues = new int[len];
				carScoreValues = new int[len];
				steerValues = new int[len];
				engineValues = new int[len];
				carSteerValues = new int[len];
				carEngineValues = new int[len];

				totalCash = PlayerPrefs.GetInt ("cash");
				totalCoins = PlayerPrefs.GetInt ("coins");

				cashValues [0] = 0;
				cashValues [1] = 31000;
				cashValues [2] = 70000;
				cashValues [3] = 175000;

				coinValues [0] = 0;
				coinValues [1] = 0;
				coinValues [2] = 1200;
				coinValues [3] = 1800;

				steerValues [0] = 20;
				steerValues [1] = 23;
				steerValues [2] = 28;
				steerValues [3] = 32;

				engineValues [0] = 55;
				engineValues [1] = 65;
				engineValues [2] = 75;
				engineValues [3] = 60;

				carScoreValues [0] = 250;
				carScoreValues [1] = 500;
				carScoreValues [2] = 1000;
				carScoreValues [3] = 1500;

				carSteerValues [0] = 10;
				carSteerValues [1] = 25;
				carSteerValues [2] = 75;
				carSteerValues [3] = 80;

				carEngineValues [0] = 10;
				carEngineValues [1] = 15;
				carEngineValues [2] = 60;
				carEngineValues [3] = 90;

				// 1 marks four-wheel drive; only the last car has it.
				isFourWheelDrive = new int[]{0,0,0,1};

				skin_button_play.label.fontSize = (int)Utils.getY(18);
				skin_button_play.label.fontStyle = FontStyle.Normal;

				skin_button_back.label.fontSize = (int)Utils.getY(15);
				skin_button_back.label.fontStyle = FontStyle.Normal;

				// texture_loading2 starts hidden; while it is active, OnGUI draws nothing else.
				enableGUI = true;
				texture_loading2.SetActive (false);

		}

		private void InitializeDialogs ()
		{
				noCoinsDialog = new NoCoinsDialog ();
				noCoinsDialog.NoCoins_Button_Later_OnClick += NoCoins_Button_Later_OnClick;
				noCoinsDialog.NoCoins_Button_Morecoins_OnClick += NoCoins_Button_Morecoins_OnClick;

				notEnoughCashDialog = new NotEnoughCashDialog ();
				// The cash dialog's OK shares the no-coins Later handler, which plays the click
				// sound and turns the screen GUI back on.
				notEnoughCashDialog.NoCash_Button_Ok_OnClick += NoCoins_Button_Later_OnClick;
				notEnoughCoinsDialog = new NotEnoughCoinsDialog ();

				unlockCarDialog = new UnlockCarDialog ();
				unlockCarDialog.UnlockCar_Yes_OnClick += UnlockCar_Yes_OnClick;
				unlockCarDialog.UnlockCar_No_OnClick += UnlockCar_No_OnClick;
		}

		private void NoCoins_Button_Morecoins_OnClick ()
		{
				Play_ButtonClickSound ();
				enableGUI = true;
				texture_loading.SetActive (true);
				Application.LoadLevel (3);
		}

		private void NoCoins_Button_Later_OnClick ()
		{
				Play_ButtonClickSound ();
				noCoinsDialog.Hide ();
				enableGUI = true;
		}

		/// <summary>
		/// Both balances are checked again when the player confirms. On success the car is marked
		/// unlocked, both prices are deducted, and the totals are saved floored at zero. On failure
		/// a cash shortfall is reported before a coin one, and enableGUI stays false until that
		/// dialog's button handler sets it again.
		/// </summary>
		private void UnlockCar_Yes_OnClick ()
		{
				Play_ButtonClickSound ();
				if (totalCash >= cashValues [currentIndex] && totalCoins >= coinValues [currentIndex]) {
						PlayerPrefs.SetInt ("car" + (currentIndex + 1), 1);
						isCurrentCarLocked = false;

						unlockCarDialog.Hide ();
						enableGUI = true;

						totalCash -= cashValues [currentIndex];
						totalCoins -= coinValues [currentIndex];
						PlayerPrefs.SetInt ("cash", totalCash < 0 ? 0 : totalCash);
						PlayerPrefs.SetInt ("coins", totalCoins < 0 ? 0 : totalCoins);
						PlayerPrefs.Save ();
				} else {
						unlockCarDialog.Hide ();
						if (totalCash < cashValues [currentIndex]) {
								notEnoughCashDialog.Show ();
						} else if (totalCoins < coinValues [currentIndex]) {
								noCoinsDialog.Show ();
						}
				}
		}

		private void UnlockCar_No_OnClick ()
		{
				Play_ButtonClickSound ();
				unlockCarDialog.Hide ();
				enableGUI = true;
		}

		// Update is called once per frame
		void Update ()
		{
		}

		void OnGUI ()
		{
				// Play on level 9 or higher only activates texture_loading2. The next OnGUI call
				// sees it active and does the real load, so the loading screen appears first, and
				// the hasNewLevelLoaded guard stops later calls from loading again.
				if (texture_loading2.activeSelf && !hasNewLevelLoaded) {
						hasNewLevelLoaded = true;
						Application.LoadLevel (PlayerPrefs.GetInt ("level"));
				} else if (!texture_loading2.activeSelf) {
						// With enableGUI false, every control below is still drawn but ignores
						// input; the dialog branches at the end turn GUI.enabled back on for
						// themselves.
						GUI.enabled = enableGUI;

						GUI.DrawTexture (new Rect (Utils.getX (20), Utils.getY (105), Utils.getX (bar_steering_back.width), Utils.getY (bar_steering_back.height)), bar_steering_back);
						GUI.DrawTexture (new Rect (Utils.getX (20), Utils.getY (135), Utils.getX (bar_steering_back.width), Utils.getY (bar_steering_back.height)), bar_engine_back);
			
						// Mathf.Lerp clamps its t to 0..1, so the bar moves from the previous
						// car's width to this car's and then holds. For example, if
						// Utils.getX(bar_steering.width) is 200, car 1's target is 25 * 200 / 100
						// = 50 pixels.
						GUI.DrawTexture (new Rect (Utils.getX (125), Utils.getY (105), Mathf.Lerp (oldSteerValue, carSteerValues [currentIndex] * Utils.getX (bar_steering.width) / 100, time.GetElapsedSeconds ()), Utils.getY (bar_steering.height)), bar_steering);
						// The engine bar is also scaled by the steering bar's width, so both bars
						// share one full length.
						GUI.DrawTexture (new Rect (Utils.getX (125), Utils.getY (135), Mathf.Lerp (oldEngineValue, carEngineValues [currentIndex] * Utils.getX (bar_steering.width) / 100, time.GetElapsedSeconds ()), Utils.getY (bar_steering.height)), bar_engine);
			
						/* Locked Strip and Box */
						if (isCurrentCarLocked) {
								GUI.DrawTexture (new Rect (Utils.getX (250), Utils.getY (297), Utils.getX (texture_lockedStrip.width), Utils.getY (texture_lockedStrip.height)), texture_lockedStrip);
								GUI.DrawTexture (new Rect (Utils.getX (430), Utils.getY (250), Utils.getX (texture_lock.width), Utils.getY (texture_lock.height)), texture_lock);
				
								GUI.skin = skin_tapToUnlock;
								// Shown only while the current car is locked; the button is
								// centred and then shifted right by getX(50).
								if (GUI.Button (new Rect (Screen.width / 2 - Utils.getX (skin_tapToUnlock.button.normal.background.width) / 2 + Utils.getX (50), Screen.height - Utils.getY (270), Utils.getX (skin_tapToUnlock.button.normal.background.width), Utils.getY (skin_tapToUnlock.button.normal.background.height)), string.Empty)) {
										Play_ButtonClickSound ();
										enableGUI = false;
										unlockCarDialog.Show ();
								}
						}
			
						/* Next and Prev Car Select Buttons */
						if (currentIndex != cars.Length - 1) {
								GUI.skin = skin_button_next;
								if (GUI.Button (new Rect (Utils.getX (750), Utils.getY (195), Utils.getX (skin_button_next.button.normal.background.width), Utils.getY (skin_button_next.button.normal.background.height)), string.Empty)) {
										Play_ButtonClickSound ();
										// The timer is restarted and the current bar widths are
										// captured before the index changes, so the bars animate
										// from the old car's values to the new one's.
										time.reset ();
										oldSteerValue = carSteerValues [currentIndex] * Utils.getX (bar_steering.width) / 100;
										oldEngineValue = carEngineValues [currentIndex] * Utils.getX (bar_steering.width) / 100;
										previousIndex = currentIndex;
										currentIndex++;
										cars [currentIndex].SetActive (true);
										cars [previousIndex].SetActive (false);
					
										isCurrentCarLocked = false;
										// A car with no saved key counts as locked; the key number
										// is the index plus one, so index 1 reads "car2".
										if (PlayerPrefs.GetInt ("car" + (currentIndex + 1), 0) == 0) {
												isCurrentCarLocked = true;
										}
								}
						}
			
						if (currentIndex != 0) {
								GUI.skin = skin_button_prev;
								if (GUI.Button (new Rect (Utils.getX (0), Utils.getY (195), Utils.getX (skin_button_prev.button.normal.background.width), Utils.getY (skin_button_prev.button.normal.background.height)), string.Empty)) {
										Play_ButtonClickSound ();
										time.reset ();
										oldSteerValue = carSteerValues [currentIndex] * Utils.getX (bar_steering.width) / 100;
										oldEngineValue = carEngineValues [currentIndex] * Utils.getX (bar_steering.width) / 100;
										previousIndex = currentIndex;
										currentIndex--;
										cars [currentIndex].SetActive (true);
										cars [previousIndex].SetActive (false);
					
										isCurrentCarLocked = false;
										if (PlayerPrefs.GetInt ("car" + (currentIndex + 1), 0) == 0) {
												isCurrentCarLocked = true;
										}
								}
						}
			
			
						GUI.skin = skin_button_back;
						if (GUI.Button (new Rect (Utils.getX (0), Screen.height - Utils.getY (45), Utils.getX (skin_button_back.button.normal.background.width), Utils.getY (skin_button_back.button.normal.background.height)), string.Empty)) {
								Play_ButtonClickSound ();
								texture_loading.SetActive (true);
								Application.LoadLevel (1);
						} 
			
			
						GUI.skin = skin_button_play;
						if (GUI.Button (new Rect (Screen.width - Utils.getX (112), Screen.height - Utils.getY (45), Utils.getX (skin_button_play.button.normal.background.width), Utils.getY (skin_button_play.button.normal.background.height)), string.Empty)) {
								Play_ButtonClickSound ();
								// Play on a locked car opens the unlock dialog instead of
								// starting.
								if (isCurrentCarLocked) {
										enableGUI = false;
										unlockCarDialog.Show ();
								} else {
										// The chosen car's name and stats go to PlayerPrefs for
										// the level scene to read.
										PlayerPrefs.SetString ("selected_car", cars [currentIndex].name);
										PlayerPrefs.SetInt ("steer", steerValues [currentIndex]);
										PlayerPrefs.SetInt ("engine", engineValues [currentIndex]);
										PlayerPrefs.SetInt ("carscore", carScoreValues [currentIndex]);
										PlayerPrefs.SetInt ("fourwheeldrive", isFourWheelDrive [currentIndex]);
										PlayerPrefs.Save ();
				
										// Levels 9 and up use the deferred texture_loading2 path
										// handled at the top of OnGUI, and above 13 its third
										// child's text is set first; lower levels load at once.
										// For example, level 10 shows texture_loading2 and loads
										// on the next OnGUI call, while level 5 loads right away.
										if (PlayerPrefs.GetInt ("level") >= 9) {
												if (PlayerPrefs.GetInt ("level") > 13) {
														TextMesh tm = texture_loading2.transform.GetChild (2).GetComponent<TextMesh>();
														tm.text = "You have 3 life";
												}
												texture_loading2.SetActive (true);
										} else {
												texture_loading.SetActive (true);
												Application.LoadLevel (PlayerPrefs.GetInt ("level"));
										}
								}
						}
			
			
						GUI.skin = skin_button_play;
						// Running balances, which drop right after an unlock.
						GUI.Label (new Rect (Screen.width - Utils.getX (100), Utils.getY (128), Utils.getX (200), Utils.getY (150)), totalCoins + string.Empty);
						GUI.Label (new Rect (Screen.width - Utils.getX (120), Utils.getY (90), Utils.getX (200), Utils.getY (150)), totalCash + string.Empty);
			
						GUI.skin = skin_button_back;
						GUI.Label (new Rect (Utils.getX (225), Utils.getY (156), Utils.getX (200), Utils.getY (150)), " " + cashValues [currentIndex]);
						GUI.Label (new Rect (Utils.getX (144), Utils.getY (156), Utils.getX (200), Utils.getY (150)), " " + coinValues [currentIndex]);
			
						// Only one dialog is drawn per frame, in this order. noCoinsDialog
						// re-enables GUI itself, so its buttons work too.
						if (noCoinsDialog.isShown) {
								noCoinsDialog.OnGUI();
						} else if (notEnoughCashDialog.isShown) {
								GUI.enabled = true;
								notEnoughCashDialog.OnGUI ();
						} else if (notEnoughCoinsDialog.isShown) {
								GUI.enabled = true;
								notEnoughCoinsDialog.OnGUI ();
						} else if (unlockCarDialog.isShown) {
								GUI.enabled = true;
								unlockCarDialog.OnGUI ();
						}
				}
		}

		/// <summary>
		/// Plays sound_touch through the object's AudioSource, so the GameObject needs one.
		/// </summary>
		private void Play_ButtonClickSound ()
		{
				audio.PlayOneShot (sound_touch);
		}
}
