/*
 * Plays the level scene, mostly scene 4, and checks each gameplay script through what it visibly
 * changes: wheel values, camera, scope, enemies, bullets, parking, score, health, coins,
 * checkpoints, contacts and the life bar. Wait steps time in frames, and Find and Get reach
 * objects by name. Unity messages such as OnCollisionEnter or PlayerScoreCalculate are sent
 * straight to a GameObject, so a script's handler runs without physics. Console output goes to
 * Play.log, so several checks match printed text.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Jobs 7 to 20, 22 and 23: what the level scene's scripts do, frame by frame.</summary>
public class LevelTests
{
	/// <summary>Takes the ApplyDamage a bullet sends.</summary>
	public class Target : MonoBehaviour
	{
		/// <summary>
		/// Starts at -1 so a crate that was never hit differs from one hit for zero damage.
		/// </summary>
		public float damage = -1;
		void ApplyDamage (float d) { damage = d; }
	}

	/// <summary>
	/// Builds the Collision that the object named mine would receive: the other's collider, and one
	/// contact whose thisCollider is mine's. Both objects must exist and carry a Collider, or Get
	/// fails on a null Find result.
	/// </summary>
	static Collision Contact (string mine, string other)
	{
		Collider a = Get<Collider> (mine), b = Get<Collider> (other);
		return new Collision { collider = b, contacts = new[] { new ContactPoint { thisCollider = a, otherCollider = b } } };
	}

	[Fact]
	public void DrivingSetsTorqueSteeringAndBrakes ()
	{
		Start (4);
		// Full throttle with half left steer: the test expects 345 motor torque, a -10 steer
		// angle, and a wheel mesh at 350 degrees, the same turn as -10.
		Input.SetAxis ("Vertical", 1);
		Input.SetAxis ("Horizontal", -0.5f);
		Engine.Frame ();
		Assert.Equal (345, Get<WheelCollider> ("WheelCollider3").motorTorque, 1);
		Assert.Equal (-10, Get<WheelCollider> ("WheelCollider2").steerAngle);
		Assert.Equal (350, Find ("Wheel1").transform.localEulerAngles.y, 1);
		// At half timeScale the torque is still expected at 345.
		Time.timeScale = 0.5f;
		Engine.Frame ();
		Assert.Equal (345, Get<WheelCollider> ("WheelCollider3").motorTorque, 1);
		// Space brakes within one frame: 150 brake torque, with motor torque dropped to 0.
		Key ("space");
		Assert.Equal (150, Get<WheelCollider> ("WheelCollider1").brakeTorque);
		Assert.Equal (0, Get<WheelCollider> ("WheelCollider4").motorTorque);
	}

	[Fact]
	public void RightClickZoomsToAimAndBack ()
	{
		Start (4);
		Camera camera = Get<Camera> ("Main Camera");
		// Button 1 is the right button; each click switches between field of view 40 at 0,2,-3 and
		// field of view 60 at 0,3,-8, given two seconds to settle.
		Input.Click (1, 0, 0);
		Wait (2);
		Assert.Equal (40, camera.fieldOfView);
		Assert.Equal (new Vector3 (0, 2, -3), camera.transform.localPosition);
		Input.Click (1, 0, 0);
		Wait (2);
		Assert.Equal (60, camera.fieldOfView);
		Assert.Equal (new Vector3 (0, 3, -8), camera.transform.localPosition);
	}

	[Fact]
	public void ReturnTogglesTheScope ()
	{
		Start (4);
		Key ("return");
		Assert.True (Find ("ScopeCamera").activeSelf && Find ("AimSprite").activeSelf);
		Key ("return");
		Assert.False (Find ("ScopeCamera").activeSelf || Find ("AimSprite").activeSelf);
	}

	[Fact]
	public void ChasersCloseInAndHoldTheirDistance ()
	{
		Start (4);
		// After 25 seconds, Enemy2 holds just under 5 units from the player and EnemyAI just under
		// 6, the Enemies group sits on the player, and Enemy2 faces it.
		Wait (25);
		Vector3 player = Find ("Player").transform.position;
		Assert.InRange (Vector3.Distance (Find ("Enemy2").transform.position, player), 4.9f, 5);
		Assert.InRange (Vector3.Distance (Find ("EnemyAI").transform.position, player), 5.9f, 6);
		Assert.Equal (player, Find ("Enemies").transform.position);
		Transform enemy = Find ("Enemy2").transform;
		Assert.InRange (((player - enemy.position).normalized - enemy.forward).magnitude, 0, 0.01f);
	}

	[Fact]
	public void EnemyTank2FollowsAndFires ()
	{
		Start (4);
		Wait (20);
		GameObject tank = Find ("EnemyTank2");
		Assert.InRange (Vector3.Distance (tank.transform.position, Find ("Player").transform.position), 9.9f, 10);
		// Return fires a TankBullet at speed 40 along the tank's forward; the Smoke it leaves is
		// gone within 0.6 seconds.
		Key ("return");
		Assert.Equal (tank.transform.forward * 40, Find ("TankBullet").rigidbody.velocity);
		Assert.NotNull (Find ("Smoke"));
		Wait (0.6f);
		Assert.Null (Find ("Smoke"));
		// Once renamed, the tank no longer fires on return, so firing depends on the name
		// EnemyTank2.
		tank.name = "EnemyTank3";
		Key ("return");
		Assert.Single (Engine.Objects, o => o.name == "TankBullet");
		tank.SendMessage ("OnCollisionEnter", Contact ("Crate", "Body"));
		Assert.EndsWith ("Body\n", log.ToString ().Replace ("\r", ""));
	}

	[Fact]
	public void PatrolTankStopsFacesThePlayerAndFlashesTheLight ()
	{
		Start (4);
		GameObject tank = Find ("EnemyTank");
		Light light = Get<Light> ("Directional light");
		Wait (1);
		Assert.InRange (tank.transform.position.z, 42.5f, 43.5f);
		// With the player at -30,1,50, the tank stops following waypoints, faces +z, and the light
		// turns red at 0.2 alpha, back to white three seconds later.
		Find ("Player").transform.position = new Vector3 (-30, 1, 50);
		Wait (0.4f);
		Assert.False (tank.GetComponent<CurrentWayPoint> ().enabled);
		Assert.Equal (1, tank.transform.forward.z, 2);
		Assert.Equal (new Color (1, 0, 0, 0.2f), light.color);
		Wait (3);
		Assert.Equal (Color.white, light.color);
		Find ("Player").transform.position = Vector3.zero;
		float z = tank.transform.position.z;
		Wait (0.5f);
		Assert.True (tank.GetComponent<CurrentWayPoint> ().enabled && tank.transform.position.z > z);
	}

	[Fact]
	public void BulletHitsTheCrateDamagesPushesAndLeavesAHole ()
	{
		// Load runs no frame, so Target is on the crate before the first bullet can reach it.
		Load (4);
		Target target = Find ("Crate").AddComponent<Target> ();
		Wait (0.5f);
		Assert.Null (Find ("Bullet"));
		Assert.Equal (Find ("Crate").transform, Find ("BulletHole").transform.parent);
		Assert.InRange (Find ("BulletHole").transform.position.z, 98.97f, 99);
		Assert.NotNull (Find ("HitEffect"));
		Assert.Equal (0.04f, Get<Rigidbody> ("Crate").velocity.z, 3);
		// The damage range is 20 to 24 scaled by about 0.89 at this distance.
		Assert.InRange (target.damage, 20 * 0.891f, 24 * 0.892f);
	}

	[Theory]
	[InlineData (30, 20, 24)]
	[InlineData (600, 0, 0)]
	public void BulletDamageIsWholeBelowMinRangeAndNoneBeyondMaxRange (float crateZ, float least, float most)
	{
		Load (4);
		Find ("Crate").transform.position = new Vector3 (20, 1, crateZ);
		Target target = Find ("Crate").AddComponent<Target> ();
		Wait (1.5f);
		Assert.InRange (target.damage, least, most);
	}

	[Fact]
	public void TankMissionCompletesAtTheTargetAndSmokeGoes ()
	{
		Start (4);
		Assert.True (Drew ("Target 1"));
		Find ("GamePlay").SendMessage ("TankCounterForCompleteMission");
		Engine.Frame ();
		Assert.True (GamePlayScript.isGameOver && !GamePlayScript.isCrashed);
		Assert.True (Drew ("Game Over/gamecomplete dialog"));
		// The static smokeCheck flag starts the smoke, which lasts about two seconds.
		EnemyTankController.smokeCheck = true;
		Wait (1.9f);
		Assert.NotNull (Find ("SmokeAnimationStarted"));
		Wait (0.2f);
		Assert.Null (Find ("SmokeAnimationStarted"));
	}

	[Fact]
	public void ParkingEmptiesTheBarAndWins ()
	{
		Start (4, false, ("levels", 1));
		GameObject arrow = Find ("arrow_new");
		// At 0,1,30 the player is in the parking spot: within a second the arrow hides and the bar
		// shrinks to 96, and within five more the level is won.
		Find ("Player").transform.position = new Vector3 (0, 1, 30);
		Wait (1);
		Assert.False (arrow.activeSelf);
		Assert.Equal (96, RectOf ("GamePlay/loading2").width, 0);
		Wait (5);
		Assert.True (Drew ("Game Over/gamecomplete dialog"));
		Assert.True (GamePlayScript.isGameOver && !GamePlayScript.isCrashed);
		Assert.Equal (2, Pref ("levels"));
	}

	[Fact]
	public void LeavingTheParkingSpotRefillsTheBar ()
	{
		Start (4);
		Find ("Player").transform.position = new Vector3 (0, 1, 30);
		Wait (2);
		// Leaving for one frame and coming back leaves the bar at 115.6 wide after one further
		// frame.
		Find ("Player").transform.position = new Vector3 (0, 1, 0);
		Engine.Frame ();
		Find ("Player").transform.position = new Vector3 (0, 1, 30);
		Engine.Frame ();
		Assert.Equal (115.6f, RectOf ("GamePlay/loading2").width, 2);
	}

	[Fact]
	public void ScoreReachingTheTargetWinsAndHealthAtZeroLoses ()
	{
		Start (4, true);
		Engine.Frame ();
		Assert.Equal ("0/40", Get<TextMesh> ("Score").text);
		Assert.Equal ("100", Get<TextMesh> ("Health").text);
		// 40 points meet scene 4's target of 40; this Android run also logs the interstitial ad
		// call.
		Find ("GamePlay").SendMessage ("PlayerScoreCalculate", 40);
		Engine.Frame ();
		Assert.True (Drew ("Game Over/gamecomplete dialog"));
		Assert.Contains ("MoPubAds.showAd interstitialOnGpEnd", log.ToString ());
		Start (4);
		// AddjustCurrentHealth subtracts, so 150 from 100 health crashes the player.
		Get<UIElements> ("GamePlay").AddjustCurrentHealth (150);
		Engine.Frame ();
		Assert.True (GamePlayScript.isCrashed);
		Assert.True (Drew ("Game Over/gameover dialog"));
	}

	[Theory]
	[InlineData (5, 50)]
	[InlineData (6, 60)]
	[InlineData (7, 70)]
	[InlineData (8, 80)]
	public void EachLevelWonHasItsTarget (int scene, int target)
	{
		Start (scene);
		// One point short keeps play going and the last point ends it; targets run from 50 on
		// scene 5 to 80 on scene 8.
		Find ("GamePlay").SendMessage ("PlayerScoreCalculate", target - 1);
		Engine.Frame ();
		Assert.Equal ((target - 1) + "/" + target, Get<TextMesh> ("Score").text);
		Assert.False (GamePlayScript.isGameOver);
		Find ("GamePlay").SendMessage ("PlayerScoreCalculate", 1);
		Engine.Frame ();
		Assert.True (GamePlayScript.isGameOver);
	}

	[Fact]
	public void HealthStaysBetweenZeroAndMax ()
	{
		Start (4);
		UIElements ui = Get<UIElements> ("GamePlay");
		// 30 takes 100 to 70; -50 would give 120 but stops at 100; 500 stops at 0.
		ui.AddjustCurrentHealth (30);
		Assert.Equal (70, ui.curHealth);
		ui.AddjustCurrentHealth (-50);
		Assert.Equal (100, ui.curHealth);
		ui.AddjustCurrentHealth (500);
		Assert.Equal (0, ui.curHealth);
	}

	[Fact]
	public void CollectedCoinScoresShrinksAndHides ()
	{
		Start (4, false, ("sound", 1));
		GameObject coin = Find ("Coin");
		Assert.Equal (2, coin.transform.localEulerAngles.y, 1);
		// With sound at 1, the pickup plays CoinGrab and the coin animation, and the next frame
		// scores 1.
		coin.SendMessage ("OnTriggerEnter", Get<Collider> ("Body"));
		Assert.Equal ("CoinCollisionAnimation", Get<Animation> ("CoinParent").playing);
		Assert.Equal ("Sounds/CoinGrab", coin.audio.played [0].name);
		Engine.Frame ();
		Assert.Equal ("1/40", Get<TextMesh> ("Score").text);
		Assert.True (coin.transform.localScale.x < 1);
		// The coin hides by 2.5 seconds while its parent stays active.
		Wait (2.5f);
		Assert.False (coin.activeSelf);
		Assert.True (Find ("CoinParent").activeSelf);
	}

	[Fact]
	public void UncollectedCoinHidesWithItsParentWhenItsTimerFires ()
	{
		Start (4);
		// With a one-second interval, the coin and its parent stay until just past it, then both
		// hide.
		Get<Timer> ("Coin").interval = 1;
		Wait (0.9f);
		Assert.True (Find ("CoinParent").activeSelf);
		Wait (0.2f);
		Assert.False (Find ("Coin").activeSelf || Find ("CoinParent").activeSelf);
		Assert.True (Get<CoinScript> ("Coin").isDestroyMe);
	}

	[Fact]
	public void CheckpointSetsTheSharedFlagAndHides ()
	{
		Start (4);
		// flag is static and shared by every Checkpoints, so it is cleared first.
		Checkpoints.flag = false;
		Checkpoints checkpoint = Get<Checkpoints> ("Checkpoint");
		checkpoint.SendMessage ("OnTriggerEnter", Get<Collider> ("Body"));
		Assert.True (checkpoint.condition ());
		Assert.False (checkpoint.gameObject.activeSelf);
		Assert.Contains ("somthing enter in cube", log.ToString ());
		// The second call to condition reads false, after the first read true.
		Assert.False (checkpoint.breakcondition ());
		Assert.False (checkpoint.condition ());
	}

	[Fact]
	public void ContactsThroughTheTaggedColliderAreTrackedUntilTheyEnd ()
	{
		Start (4);
		CollisionDetection detection = Get<CollisionDetection> ("Player");
		// Contact counts only through Body: a stay reported through WheelCollider1 clears
		// isCollided, and exit clears isCollideEnter. Field reads these private flags.
		detection.SendMessage ("OnCollisionEnter", Contact ("Body", "Crate"));
		detection.SendMessage ("OnCollisionStay", Contact ("Body", "Crate"));
		Assert.Contains ("Body     Collider     Crate    Untagged", log.ToString ());
		Assert.True ((bool)Field (detection, "isCollideEnter") && (bool)Field (detection, "isCollided"));
		detection.SendMessage ("OnCollisionStay", Contact ("WheelCollider1", "Crate"));
		Assert.False ((bool)Field (detection, "isCollided"));
		detection.SendMessage ("OnCollisionExit", Contact ("Body", "Crate"));
		Assert.False ((bool)Field (detection, "isCollideEnter"));
		Assert.Contains ("Exit Stay", log.ToString ());
	}

	[Fact]
	public void EachDestroyLifeBarRemovesTheNextSegment ()
	{
		Start (4);
		// Each message removes the next segment, Life1 then Life2, leaving three children.
		Find ("LifeBar").SendMessage ("DestroyLifeBar");
		Find ("LifeBar").SendMessage ("DestroyLifeBar");
		Assert.Null (Find ("Life1"));
		Assert.Null (Find ("Life2"));
		Assert.Equal (3, Find ("LifeBar").transform.childCount);
	}

	[Fact]
	public void FrontLookOutLogsWhatStandsAhead ()
	{
		Start (4);
		Wait (0.5f);
		Assert.DoesNotContain ("Main Camera=", log.ToString ());
		// At 0,4,20 the crate stands ahead of Main Camera, and its name is logged.
		Find ("Crate").transform.position = new Vector3 (0, 4, 20);
		Engine.Frame ();
		Assert.Contains ("Main Camera=Crate", log.ToString ());
	}

	[Fact]
	public void PlayerScoreKeepsARunningTotal ()
	{
		Start (4);
		// Sent to Player, scores add up, printing 5 and then 8.
		Find ("Player").SendMessage ("PlayerScoreCalculate", 5);
		Find ("Player").SendMessage ("PlayerScoreCalculate", 3);
		Assert.EndsWith ("5\n8\n", log.ToString ().Replace ("\r", ""));
	}
}
