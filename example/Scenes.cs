/*
 * Builds a scene's objects when Application.LoadLevel hands over a build index, after the old
 * scene has been cleared. Load picks a builder by index: the three menus for 0 to 2, a message for
 * 3, and a full level for anything above. The builders create objects through Make, Box and
 * Inactive, add the scripts and fill their public fields before any frame runs. Because of that,
 * each script's Awake and Start already see those fields. Prefab objects stay outside the scene,
 * so their components never run.
 */
using UnityEngine;

/// <summary>
/// The host's part of Unity's scene files: for each build index, the objects the scene holds,
/// named and tagged as the scripts look them up, with the fields an inspector would set. The
/// camera shows one world unit per pixel, so a thing at world (x, y) sits at screen point
/// (400 + x, 240 - y) from the top-left.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Every index above 3 builds the same level, including indexes past the last unlockable level;
	/// only UIElements' levelWon varies with it.
	/// </summary>
	public static void Load (int index)
	{
		System.Console.WriteLine ("Scene " + index + " loaded");
		if (index == 0)
			MainMenu ();
		else if (index == 1)
			LevelSelection ();
		else if (index == 2)
			CarSelection ();
		else if (index == 3)
			System.Console.WriteLine ("Scene 3 is the coin store, which is not in this code: nothing to show.");
		else
			Level (index);
	}

	static GameObject Make (string name, Vector3 position, Transform parent = null)
	{
		// Every built object goes through here, and a null parent leaves the object at the root of
		// the scene.
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.position = position;
		return g;
	}

	static GameObject Box (string name, Vector3 position, Vector3 size, Transform parent = null)
	{
		GameObject g = Make (name, position, parent);
		// Collider.Hit scales this size by the object's scale, so the box that raycasts and clicks
		// meet is size times scale.
		g.AddComponent<Collider> ().size = size;
		return g;
	}

	static GameObject Inactive (string name, Transform parent = null)
	{
		// The object is deactivated before any frame, so its scripts get no Awake or Start until
		// something activates it.
		GameObject g = Make (name, Vector3.zero, parent);
		g.SetActive (false);
		return g;
	}

	static GameObject Prefab (string name, params System.Type[] components)
	{
		// Engine.Prefab takes the object out of the scene list, so the components added here never
		// run on it.
		GameObject g = Engine.Prefab (name);
		foreach (System.Type t in components)
			g.AddComponent (t);
		return g;
	}

	/// <summary>
	/// Assets carry only a name, and that name is what the objects printout shows for a played
	/// clip.
	/// </summary>
	static GUISkin Skin (string name) { return new GUISkin { name = name }; }
	static Texture2D Picture (string name, int width, int height) { return new Texture2D (width, height) { name = name }; }
	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	static Camera MainCamera (Vector3 position, Transform parent = null)
	{
		GameObject g = Make ("Main Camera", position, parent);
		// Camera.main looks for this tag on an active object whose camera is enabled.
		g.tag = "MainCamera";
		return g.AddComponent<Camera> ();
	}

	static void MainMenu ()
	{
		MainCamera (new Vector3 (0, 0, -10));
		GameObject menu = new GameObject ("MainMenu");
		menu.AddComponent<AudioSource> ();
		MainMenuSceneScript script = menu.AddComponent<MainMenuSceneScript> ();
		script.skin_mainmenu_music = Skin ("skin_mainmenu_music");
		script.skin_mainmenu_sound = Skin ("skin_mainmenu_sound");
		script.sound_touch = Clip ("sound_touch");
		// PlayButton at world (0, -40) sits at screen (400, 280) from the top-left, so click 400
		// 280 reaches it once its scale has grown.
		MenuButton ("PlayButton", 0, -40);
		MenuButton ("FeedbackButton", -250, -160);
		MenuButton ("MoreButton", 250, -160);
		new GameObject ("Mybutton").AddComponent<Mybutton> ();
	}

	/// <summary>The buttons scale in from nothing (iTween), so they can be hit once they have.</summary>
	static void MenuButton (string name, float x, float y)
	{
		GameObject button = Box (name, new Vector3 (x, y, 0), new Vector3 (200, 80, 1));
		// Zero scale makes the box zero-sized in Collider.Hit until the scale grows.
		button.transform.localScale = Vector3.zero;
		button.AddComponent<Button> ();
	}

	/// <summary>Level k's picture sits at screen (100 + 150 × column, 80 + 100 × row), five to a row.</summary>
	static void LevelSelection ()
	{
		MainCamera (new Vector3 (0, 0, -10));
		GameObject selection = new GameObject ("LevelSelection");
		selection.AddComponent<AudioSource> ();
		LevelSelectionSceneScript script = selection.AddComponent<LevelSelectionSceneScript> ();
		script.sound_touch = Clip ("sound_touch");
		script.LevelPictures = new GameObject[20];
		script.Locks = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			// Each level's picture goes in column i % 5 and row i / 5: Level8 (i = 7) is column 2,
			// row 1, at world (0, 60), which is screen (400, 180).
			Vector3 p = new Vector3 (-300 + i % 5 * 150, 160 - i / 5 * 100, 0);
			script.LevelPictures [i] = Box ("Level" + (i + 1), p, new Vector3 (120, 80, 1));
			script.Locks [i] = Make ("Lock" + (i + 1), p);
			// Each lock shares its picture's position and starts hidden.
			script.Locks [i].SetActive (false);
		}
		script.Backbutton = Box ("BackButton", new Vector3 (-340, -200, 0), new Vector3 (100, 60, 1));
		script.loading = Inactive ("Loading");
		script.levelLockedDialogue = Inactive ("LevelLockedDialogue");
		// This is a child of the dialogue, so it stays hidden with it.
		Inactive ("LockedMessage", script.levelLockedDialogue.transform);
	}

	static void CarSelection ()
	{
		MainCamera (new Vector3 (0, 0, -10));
		// The interval is left at 0, so Toggle returns true on every call.
		new GameObject ("Timer").AddComponent<Timer> ();
		GameObject selection = new GameObject ("CarSelection");
		selection.AddComponent<AudioSource> ();
		CarSelectionSceneScript script = selection.AddComponent<CarSelectionSceneScript> ();
		script.skin_button_next = Skin ("skin_button_next");
		script.skin_button_prev = Skin ("skin_button_prev");
		script.skin_button_back = Skin ("skin_button_back");
		script.skin_button_play = Skin ("skin_button_play");
		script.skin_tapToUnlock = Skin ("skin_tapToUnlock");
		script.bar_steering = Picture ("bar_steering", 200, 20);
		script.bar_engine = Picture ("bar_engine", 200, 20);
		script.bar_steering_back = Picture ("bar_steering_back", 200, 20);
		script.bar_engine_back = Picture ("bar_engine_back", 200, 20);
		script.texture_lockedStrip = Picture ("texture_lockedStrip", 300, 40);
		script.texture_lock = Picture ("texture_lock", 64, 64);
		script.sound_touch = Clip ("sound_touch");
		script.cars = new GameObject[4];
		// All four cars stand active at the origin.
		for (int i = 0; i < 4; i++)
			script.cars [i] = Make ("bus" + (i + 1), Vector3.zero);
		script.texture_loading = Inactive ("Loading");
		script.texture_loading2 = Inactive ("Loading2");
		Make ("LoadingPicture", Vector3.zero, script.texture_loading2.transform);
		Make ("LoadingTitle", Vector3.zero, script.texture_loading2.transform);
		// LoadingLives gets a TextMesh, so any text set on it shows in the objects printout.
		Make ("LoadingLives", Vector3.zero, script.texture_loading2.transform).AddComponent<TextMesh> ();
	}

	/// <summary>
	/// Every level holds every gameplay script. The player starts at the origin facing +z, with
	/// the camera behind and above it; nothing stands in the camera's line of sight.
	/// </summary>
	static void Level (int index)
	{
		GameObject gamePlay = new GameObject ("GamePlay");
		gamePlay.tag = "GamePlay";
		gamePlay.AddComponent<AudioSource> ();
		gamePlay.AddComponent<GamePlayScript> ().sound_star = Clip ("sound_star");
		UIElements ui = gamePlay.AddComponent<UIElements> ();
		ui.pHealth = Make ("Health", Vector3.zero, gamePlay.transform).AddComponent<TextMesh> ();
		ui.pScore = Make ("Score", Vector3.zero, gamePlay.transform).AddComponent<TextMesh> ();
		// The value wraps every five levels: level 4 gives 0, level 8 gives 4, and level 9 gives 0
		// again.
		ui.levelWon = (UIElements.LevelWon)((index - 4) % 5);
		gamePlay.AddComponent<EnemyTankController> ().enemyTankName = "EnemyTank";

		GameObject player = Make ("Player", new Vector3 (0, 1, 0));
		player.tag = "Cars";
		// The player has no collider of its own, so ColliderOf in the command reader finds this
		// first child's box.
		Box ("Body", player.transform.position, new Vector3 (2, 1, 4), player.transform).tag = "Collider";
		// AddForce divides by mass, so an impulse of (0, 0, 1500) gives the player a velocity of 1
		// along z.
		player.AddComponent<Rigidbody> ().mass = 1500;
		Car car = player.AddComponent<Car> ();
		car.wheelColliders = new Transform[4];
		car.wheels = new Transform[4];
		for (int i = 0; i < 4; i++) {
			// Even i sits on the left (x -1.5) and i below 2 at the front (z 1.5), so wheel 1 is
			// front-left and wheel 4 rear-right.
			Vector3 p = new Vector3 (i % 2 == 0 ? -1.5f : 1.5f, 0.5f, i < 2 ? 1.5f : -1.5f);
			GameObject wheelCollider = Make ("WheelCollider" + (i + 1), p, player.transform);
			// A wheel collider is itself a box collider, so raycasts can meet the wheels too.
			wheelCollider.AddComponent<WheelCollider> ().size = new Vector3 (0.5f, 1, 1);
			car.wheelColliders [i] = wheelCollider.transform;
			car.wheels [i] = Make ("Wheel" + (i + 1), p, player.transform).transform;
		}
		Make ("arrow_new", new Vector3 (0, 3, 0), player.transform);
		player.AddComponent<Detection> ();
		player.AddComponent<CollisionDetection> ();
		player.AddComponent<PlayerScore> ();

		// The camera is parented to the player, 8 units behind it and 4 above.
		Camera camera = MainCamera (new Vector3 (0, 4, -8), player.transform);
		ChangeCam changeCam = camera.gameObject.AddComponent<ChangeCam> ();
		CameraChange cameraChange = camera.gameObject.AddComponent<CameraChange> ();
		// Both camera scripts share the camera and the same hip and aim positions.
		changeCam.mainCamera = cameraChange.mainCamera = camera;
		changeCam.hipPos = cameraChange.hipPos = new Vector3 (0, 3, -8);
		changeCam.aimPos = cameraChange.aimPos = new Vector3 (0, 2, -3);
		cameraChange.zoomSpeed = 10;
		ChangeCameraView view = camera.gameObject.AddComponent<ChangeCameraView> ();
		// The scope camera and the aim sprite start hidden under the camera, and CamerSwitch gets
		// the same sprite.
		view.changeCamera = Inactive ("ScopeCamera", camera.transform).transform;
		view.aimSprite = Inactive ("AimSprite", camera.transform).transform;
		CamerSwitch cameraSwitch = camera.gameObject.AddComponent<CamerSwitch> ();
		cameraSwitch.UpperCamera = camera;
		cameraSwitch.aimSprite = view.aimSprite;
		camera.gameObject.AddComponent<FrontObjectFind> ();

		// The parking box lies 30 units straight ahead of the player's start.
		Box ("Parking", new Vector3 (0, 0, 30), new Vector3 (4, 0.2f, 6));
		new GameObject ("Directional light").AddComponent<Light> ();

		Make ("Enemy2", new Vector3 (-40, 1, -20)).AddComponent<enemy2> ();
		// Only this enemy is given the player as its target.
		Make ("Enemies", new Vector3 (40, 1, -20)).AddComponent<Enemies> ().target = player;
		EnemyAI enemyAI = Make ("EnemyAI", new Vector3 (0, 1, -40)).AddComponent<EnemyAI> ();
		enemyAI.moveSpeed = 3;
		enemyAI.rotationSpeed = 5;
		enemyAI.maxdistance = 6;

		GameObject shooter = Box ("EnemyTank2", new Vector3 (30, 1, 30), new Vector3 (3, 1, 4));
		EnemyScript enemyScript = shooter.AddComponent<EnemyScript> ();
		enemyScript.MoveSpeed = 2;
		enemyScript.MinDist = 10;
		enemyScript.MaxDist = 20;
		// The bullet prefab carries a Rigidbody, while the smoke prefab carries nothing.
		enemyScript.bullet = Prefab ("TankBullet", typeof (Rigidbody));
		enemyScript.smokeAnimation = Prefab ("Smoke");
		// The bullet spawn point is a child placed at the tank's own position.
		enemyScript.PostionBullet = Make ("BulletPosition", shooter.transform.position, shooter.transform);

		GameObject patrol = Make ("EnemyTank", new Vector3 (-30, 1, 40));
		CurrentWayPoint wayPoint = patrol.AddComponent<CurrentWayPoint> ();
		wayPoint.speed = 3;
		// The tank starts on Waypoint2, so it first drives 30 units to Waypoint1, which takes ten
		// seconds at speed 3, then drives back, and so on.
		wayPoint.waypoints = new[] { Make ("Waypoint1", new Vector3 (-30, 1, 70)).transform, Make ("Waypoint2", new Vector3 (-30, 1, 40)).transform };
		patrol.AddComponent<PlayerDetector> ();
		new GameObject ("SmokeAnimationStarted");

		GameObject coinParent = Make ("CoinParent", new Vector3 (5, 1, 10));
		coinParent.AddComponent<Animation> ();
		CoinScript coin = Box ("Coin", coinParent.transform.position, Vector3.one, coinParent.transform).AddComponent<CoinScript> ();
		coin.IsRotate = true;
		Timer coinTimer = coin.gameObject.AddComponent<Timer> ();
		// With an interval of 60, the coin's Toggle first returns true a minute of game time after
		// the timer starts.
		coinTimer.interval = 60;
		coin.SetTimer (coinTimer);

		Box ("Checkpoint", new Vector3 (-5, 1, 10), new Vector3 (2, 2, 1)).AddComponent<Checkpoints> ();
		GameObject lifeBar = Make ("LifeBar", Vector3.zero);
		// Life1 to Life5 exist under LifeBar before LifeScript is added.
		for (int i = 1; i <= 5; i++)
			Make ("Life" + i, Vector3.zero, lifeBar.transform);
		lifeBar.AddComponent<LifeScript> ();

		RealBullet bullet = Make ("Bullet", new Vector3 (20, 1, 0)).AddComponent<RealBullet> ();
		bullet.bulletHole = Prefab ("BulletHole");
		bullet.hitEffect = Prefab ("HitEffect");
		// A mask of -1 has every bit set, so each layer passes the raycast's layer test.
		bullet.layersToAffect = -1;
		// A loose crate sits 100 units ahead; its mass of 10 makes a given impulse move it 150
		// times faster than the player.
		Box ("Crate", new Vector3 (20, 1, 100), new Vector3 (2, 2, 2)).AddComponent<Rigidbody> ().mass = 10;
	}
}
