/*
 * Exercises the boat race game through scripted engine frames, driving scene components by direct
 * calls, sent physics messages and saved preferences, then asserting on the resulting objects,
 * timings, logs and preferences. Race loads the race scene after setting the level and
 * unlocked-level keys, and most tests start from it. Timings are checked by running the engine for
 * set spans of scaled time. Static members such as CanvasController.isPaused,
 * GamePlayController.Chances and ChangeSteerType.ControlType are read directly.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : EngineTest
{
	/// <summary>The race scene on the saved level, unlocked as the level selection leaves it.</summary>
	static Scenes.Race Race (int level = 1)
	{
		// The level key is saved before loading so the scene reads it on start.
		PlayerPrefs.SetInt ("level", level);
		// UnlockedLevel is only seeded when absent, so a value a test stored first, as the unlock
		// test does, survives the load.
		if (!PlayerPrefs.HasKey ("UnlockedLevel")) {
			PlayerPrefs.SetInt ("UnlockedLevel", level);
		}
		return Load (2, Scenes.RaceScene);
	}

	/// <summary>
	/// Counts non-overlapping occurrences: splitting "a gameFailed b gameFailed" on "gameFailed"
	/// gives three pieces, so 2; empty text gives one piece, so 0.
	/// </summary>
	static int Times (string text, string part) => text.Split (part).Length - 1;

	[Fact]
	public void OnlyTheSavedLevelIsActiveClampedToTheLastAndGameplayIsEnabled ()
	{
		Scenes.Race race = Race (2);
		// Levels are 1-based here: level 2 with two level objects activates only index 1.
		Assert.Equal (new[] { false, true }, race.Mode.LevelObjects.Select (l => l.activeSelf));
		Assert.True (race.Mode.GetComponent<GamePlayController> ().enabled);
		Assert.True (race.Timer.enabled);
		Assert.True (race.Camera.GetComponent<RCCCarCamera> ().enabled);
		Assert.True (race.Camera.GetComponent<RCCCamManager> ().enabled);
		// Level 7 exceeds the two level objects, and the assertion shows the last one still being
		// the only active one.
		race = Race (7);
		Assert.Equal (new[] { false, true }, race.Mode.LevelObjects.Select (l => l.activeSelf));
	}

	[Fact]
	public void FreeModeKeepsOnlyTheChosenVehicleAndTheCameraTargetsIt ()
	{
		string[] names = { "JetSki", "SpeedBoat", "Yacht" };
		PlayerPrefs.SetInt ("TotalVehicles", 3);
		// VehicleType is 1-based: 2 selects PlayerName_2, which is SpeedBoat.
		PlayerPrefs.SetInt ("VehicleType", 2);
		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetString ("PlayerName_" + (i + 1), names [i]);
		}
		GameObject camera = Load (6, () => {
			GameObject mainCamera = new GameObject ("MainCamera");
			mainCamera.AddComponent<RCCCarCamera> ().enabled = false;
			mainCamera.AddComponent<RCCCamManager> ().enabled = false;
			foreach (string name in names) {
				Scenes.Add<RCCCarCameraConfig> (name).enabled = false;
			}
			// The assignment expression yields mainCamera, so Load returns the camera object that
			// the assertions inspect.
			return Scenes.Add<FreeModeInitializer> ("FreeMode").MainCamera = mainCamera;
		});
		Assert.Null (GameObject.Find ("JetSki"));
		Assert.Null (GameObject.Find ("Yacht"));
		GameObject boat = GameObject.Find ("SpeedBoat");
		Assert.Same (boat.transform, camera.GetComponent<RCCCarCamera> ().playerCar);
		Assert.True (camera.GetComponent<RCCCarCamera> ().enabled);
		Assert.True (camera.GetComponent<RCCCamManager> ().enabled);
		Assert.True (boat.GetComponent<RCCCarCameraConfig> ().enabled);
	}

	[Fact]
	public void PauseAndResumeByButtonAndEscapeCheckPointMessageAndMenuScenes ()
	{
		// Sound is turned on so that pausing has audio to pause, which the AudioListener.pause
		// check relies on.
		PlayerPrefs.SetInt ("sound", 1);
		Scenes.Race race = Race ();
		race.Canvas.OnPause ();
		Assert.True (CanvasController.isPaused);
		Assert.True (race.Canvas.pauseMenu.activeSelf);
		Assert.False (race.Canvas.pause_btn.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		race.Canvas.OnResume ();
		Assert.False (race.Canvas.pauseMenu.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		// Escape toggles the pause: the first press pauses and the second resumes.
		Press (KeyCode.Escape);
		Assert.True (CanvasController.isPaused);
		Press (KeyCode.Escape);
		Assert.False (CanvasController.isPaused);
		race.Canvas.ShowCheckPointMsg ();
		Assert.True (race.Canvas.CheckPointMsg.activeSelf);
		// Empty scenes 0 and 1 are registered so the level-change and main-menu calls have
		// something to load.
		Engine.AddScene (0, () => { });
		Engine.AddScene (1, () => { });
		race.Canvas.OnRetry ();
		Engine.Frame (0.02f);
		Assert.Equal (2, Application.loadedLevel);
		// The old canvas tests false once the reload destroyed it, so the next step finds the
		// reloaded canvas by name.
		Assert.False (race.Canvas);
		GameObject.Find ("RCCCanvas").GetComponent<CanvasController> ().OnLevelChange ();
		Engine.Frame (0.02f);
		Assert.Equal (1, Application.loadedLevel);
		Race ().Canvas.OnMainMenu ();
		Engine.Frame (0.02f);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PausedTimeStopsTheTimerAndTheInvokes ()
	{
		Scenes.Race race = Race ();
		race.Canvas.OnPause ();
		// The timer text is captured while paused; five seconds later it must be unchanged, and
		// the game-over dialog must not have appeared yet.
		string shown = race.Timer.CurrentTime.text;
		race.Canvas.OnGameOver ();
		Engine.Run (5);
		Assert.Equal (shown, race.Timer.CurrentTime.text);
		Assert.False (race.Canvas.GameOverDialogue.activeSelf);
		race.Canvas.OnResume ();
		// After resuming, the delayed game-over dialog shows within 0.6 seconds of scaled time.
		Engine.Run (0.6f);
		Assert.True (race.Canvas.GameOverDialogue.activeSelf);
	}

	[Fact]
	public void TheFinishUnlocksTheNextLevelShowsTheDialogOnceAndTheTimerNoLongerFails ()
	{
		Scenes.Race race = Race ();
		Collider finish = race.Finish.GetComponent<Collider> ();
		race.Boat.SendMessage ("OnTriggerEnter", finish);
		// The unlock is delayed: still 1 after 0.2 seconds, 2 by 0.3 seconds, with the level
		// advanced to the one just unlocked.
		Engine.Run (0.2f);
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevel"));
		Engine.Run (0.1f);
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.Equal (2, PlayerPrefs.GetInt ("level"));
		// A second finish trigger must not repeat the completion: a hundred seconds later the log
		// holds "Level Complete" once and UnlockedLevel is still 2.
		race.Boat.SendMessage ("OnTriggerEnter", finish);
		Engine.Run (0.8f);
		Assert.False (race.Canvas.LevelCompleteDialogue.activeSelf);
		string log = Printed (() => Engine.Run (100));
		Assert.True (race.Canvas.LevelCompleteDialogue.activeSelf);
		Assert.Equal (1, Times (log, "Level Complete"));
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevel"));
		// By now the race timer has long run out, yet no game-over dialog shows after a finish.
		Assert.False (race.Canvas.GameOverDialogue.activeSelf);
	}

	[Fact]
	public void UnlockStopsAtTenAReplayUnlocksNothingAndNoGameOverAfterSuccess ()
	{
		// Two cases: finishing level 10 with 10 unlocked must not raise the unlock, and replaying
		// level 1 with 5 unlocked must change neither the unlock nor the level.
		foreach ((int level, int unlocked) in new[] { (10, 10), (1, 5) }) {
			PlayerPrefs.SetInt ("UnlockedLevel", unlocked);
			Scenes.Race race = Race (level);
			race.Boat.SendMessage ("OnTriggerEnter", race.Finish.GetComponent<Collider> ());
			Engine.Run (1.5f);
			Assert.Equal (unlocked, PlayerPrefs.GetInt ("UnlockedLevel"));
			Assert.Equal (level, PlayerPrefs.GetInt ("level"));
			// A game over requested after a finish shows no dialog.
			race.Canvas.OnGameOver ();
			Engine.Run (1);
			Assert.False (race.Canvas.GameOverDialogue.activeSelf);
		}
	}

	[Fact]
	public void BoundaryHitsCostAChanceWithThreeSecondsGraceAndNoneLeftIsGameOver ()
	{
		Scenes.Race race = Race ();
		Collision boundary = new Collision (race.Boundary);
		race.Boat.SendMessage ("OnCollisionEnter", boundary);
		Engine.Frame (0.02f);
		// The first boundary hit takes Chances from 3 to 2 and hides one of the three hearts.
		Assert.Equal (2, GamePlayController.Chances);
		Assert.Equal (2, race.Health.Hearts.Count (h => h.activeSelf));
		// Timeline: hits at 0, about 2.92, 3.12 and 6.22 seconds; the one inside the three-second
		// grace is ignored, so the other three use up all chances.
		Engine.Run (2.9f);
		race.Boat.SendMessage ("OnCollisionEnter", boundary);
		Assert.Equal (2, GamePlayController.Chances);
		Engine.Run (0.2f);
		race.Boat.SendMessage ("OnCollisionEnter", boundary);
		Engine.Run (3.1f);
		race.Boat.SendMessage ("OnCollisionEnter", boundary);
		Engine.Run (0.4f);
		Assert.Equal (0, race.Health.Hearts.Count (h => h.activeSelf));
		// Hearts are gone 0.4 seconds after the last hit, but the dialog waits until between 0.4
		// and 0.6 seconds.
		Assert.False (race.Canvas.GameOverDialogue.activeSelf);
		Engine.Run (0.2f);
		Assert.True (race.Canvas.GameOverDialogue.activeSelf);
	}

	/// <summary>
	/// Every way of losing ends with one dialog and a single "gameFailed" line within three more
	/// seconds, even where the losing event is sent twice.
	/// </summary>
	[Theory]
	[InlineData ("Hurdle")]
	[InlineData ("Water")]
	[InlineData ("Ground")]
	[InlineData ("Distance")]
	[InlineData ("Time")]
	public void EachWayToLoseShowsTheOneGameOverDialog (string way)
	{
		Scenes.Race race = Race ();
		switch (way) {
		case "Hurdle":
			Collision hurdle = new Collision (new GameObject ("Buoy") { tag = "Hurdle" });
			race.Boat.SendMessage ("OnCollisionEnter", hurdle);
			race.Boat.SendMessage ("OnCollisionEnter", hurdle);
			// Two hurdle hits in one frame still yield one failure; the dialog is not yet shown
			// 0.4 seconds later.
			Engine.Run (0.4f);
			Assert.False (race.Canvas.GameOverDialogue.activeSelf);
			break;
		case "Water":
			HeadTrigger head = race.Boat.AddComponent<HeadTrigger> ();
			head.WaterPanel = new GameObject ("WaterPanel");
			// One frame lets the added HeadTrigger start before the water trigger reaches it.
			Engine.Frame (0.02f);
			Collider water = Scenes.Add<Collider> ("Sea");
			water.gameObject.tag = "Water";
			race.Boat.SendMessage ("OnTriggerEnter", water);
			race.Boat.SendMessage ("OnTriggerEnter", water);
			// Entering water shows the water panel at once, while game over follows more than 2.4
			// seconds later.
			Assert.True (head.WaterPanel.activeSelf);
			Engine.Run (2.4f);
			Assert.False (race.Canvas.GameOverDialogue.activeSelf);
			break;
		case "Ground":
			ObjectFallScript log = Scenes.Add<ObjectFallScript> ("Log");
			Engine.Frame (0.02f);
			// A falling object landing on ground-tagged terrain is itself a way to lose.
			log.gameObject.SendMessage ("OnCollisionEnter", new Collision (new GameObject ("Bank") { tag = "Ground" }));
			break;
		case "Distance":
			DistanceControl distance = race.Boat.AddComponent<DistanceControl> ();
			distance.Warning = new GameObject ("Warning");
			distance.Warning.SetActive (false);
			distance.MainCanvas = race.Canvas;
			Engine.Frame (0.02f);
			race.Boat.transform.position = new Vector3 (0, 0, 1600);
			// Far out, the warning is on after 1.1 seconds and off again by 2.2 seconds.
			Engine.Run (1.1f);
			Assert.True (distance.Warning.activeSelf);
			Engine.Run (1.1f);
			Assert.False (distance.Warning.activeSelf);
			Engine.Run (1.1f);
			// Coming back within range hides the warning and cancels the pending loss; moving to
			// 3000 then loses.
			race.Boat.transform.position = new Vector3 (0, 0, 100);
			Engine.Frame (0.02f);
			Assert.False (distance.Warning.activeSelf);
			Assert.False (race.Canvas.GameOverDialogue.activeSelf);
			race.Boat.transform.position = new Vector3 (0, 0, 3000);
			break;
		case "Time":
			// The timer shows minutes and two-digit seconds, starting at 1:29; after 88.5 seconds
			// it reads 0:01 and has not failed yet.
			Assert.Equal ("1:29", race.Timer.CurrentTime.text);
			Engine.Run (88.5f);
			Assert.Equal ("0:01", race.Timer.CurrentTime.text);
			Assert.False (race.Canvas.GameOverDialogue.activeSelf);
			break;
		}
		string printed = Printed (() => Engine.Run (3));
		Assert.True (race.Canvas.GameOverDialogue.activeSelf);
		Assert.Equal (1, Times (printed, "gameFailed"));
	}

	[Fact]
	public void SaveMeShowsOnceAResetPointIsSetAndMovesThePlayerThereFacingLookAt ()
	{
		ResetPlayer reset = Load (2, () => {
			ResetPlayer saveMe = Scenes.Add<ResetPlayer> ("SaveMe");
			saveMe.Player = Scenes.Add<Rigidbody> ("Boat").gameObject;
			saveMe.SaveMeBtn = new GameObject ("SaveMeButton");
			return saveMe;
		});
		// The save-me button stays hidden until a reset point exists, and shows one frame after it
		// is set.
		Assert.False (reset.SaveMeBtn.activeSelf);
		reset.ResetPoint = Scenes.Point ("CheckPoint", 10, 0, 50);
		reset.LookAt = Scenes.Point ("Ahead", 20, 0, 50);
		Engine.Frame (0.02f);
		Assert.True (reset.SaveMeBtn.activeSelf);
		reset.ResetPlayerNow ();
		Assert.Equal (new Vector3 (10, 0, 50), reset.Player.transform.position);
		// LookAt sits 10 units along +x from the reset point, so the player faces (1, 0, 0) after
		// the reset.
		Assert.Equal (1, reset.Player.transform.forward.x, 3);
		Assert.False (reset.rb.isKinematic);
	}

	[Fact]
	public void TheBoatLiftsOverFortyWithTheButtonDownAndLowersUnderThirtyFiveOrOnRelease ()
	{
		SpeedBoatLift lift = Load (2, () => {
			SpeedBoatLift boat = Scenes.Add<Animator> ("SpeedBoat").gameObject.AddComponent<SpeedBoatLift> ();
			boat.Player = boat.gameObject.AddComponent<RCCCarControllerV2> ();
			boat.SpeedText = Scenes.Add<Text> ("Speed");
			return boat;
		});
		SpeedBoatLiftButton button = Scenes.Add<SpeedBoatLiftButton> ("LiftButton");
		// Sets the boat speed, runs one frame and reports the animator's BoatLift flag.
		Func<float, bool> lifted = speed => {
			lift.Player.speed = speed;
			Engine.Frame (0.02f);
			return lift.GetComponent<Animator> ().GetBool ("BoatLift");
		};
		button.LiftBoat ();
		Assert.False (lifted (39));
		// Lifting needs the button held and speed over 40; the speed text truncates 45.7 to "45".
		Assert.True (lifted (45.7f));
		Assert.Equal ("45", lift.SpeedText.text);
		// Between 35 and 40 the boat keeps its current state: 36 stays lifted and only 34 lowers
		// it, while 41 lifts it again.
		Assert.True (lifted (36));
		Assert.False (lifted (34));
		Assert.True (lifted (41));
		button.DownBoat ();
		// Releasing the button lowers the boat even at 41.
		Assert.False (lifted (41));
	}

	[Fact]
	public void TheWaterSplashShowsFromSpeedFour ()
	{
		TyreSplashDetect splash = Load (2, () => {
			TyreSplashDetect tyre = Scenes.Add<TyreSplashDetect> ("Tyre");
			tyre.Vehicle = Scenes.Add<RCCCarControllerV2> ("Boat").gameObject;
			tyre.WaterSplash = new GameObject ("WaterSplash");
			return tyre;
		});
		// The splash threshold is inclusive: 3.9 hides it, 4 shows it.
		splash.Vehicle.GetComponent<RCCCarControllerV2> ().speed = 3.9f;
		Engine.Frame (0.02f);
		Assert.False (splash.WaterSplash.activeSelf);
		splash.Vehicle.GetComponent<RCCCarControllerV2> ().speed = 4;
		Engine.Frame (0.02f);
		Assert.True (splash.WaterSplash.activeSelf);
	}

	[Fact]
	public void HoldingFireShootsABulletEachFramePushedForwardAndMissileShotLaunchesARocket ()
	{
		rocketLauncher launcher = null;
		PointerButton fire = Load (2, () => {
			launcher = Scenes.Add<rocketLauncher> ("Launcher");
			// The fire point is turned 90 degrees about y, so its forward is +x, which is where
			// the bullet velocity check looks.
			launcher.heliFirePosition = launcher.BulletPos = Scenes.Point ("FirePosition", 0, 1, 2).gameObject;
			launcher.heliFirePosition.transform.eulerAngles = new Vector3 (0, 90, 0);
			launcher.bullet = Engine.Prefab (Scenes.Add<Rigidbody> ("Bullet").gameObject);
			launcher.rocket = Engine.Prefab (new GameObject ("Rocket"));
			PointerButton button = Scenes.Add<PointerButton> ("FireButton");
			// The button's launcher is a serialized field named "rl", so it is set by name.
			Scenes.SetSerialized (button, "rl", launcher);
			return button;
		});
		fire.OnPointerDown (null);
		Engine.Run (0.05f);
		fire.OnPointerUp (null);
		Engine.Run (0.05f);
		// Bullets spawn while the pointer is down and stop on release, three in all across these
		// frames.
		Assert.Equal (3, Count ("Bullet(Clone)"));
		// Bullets are pushed along the fire point's forward at speed 100.
		Assert.Equal (100, GameObject.Find ("Bullet(Clone)").GetComponent<Rigidbody> ().velocity.x, 3);
		launcher.Missile_shot ();
		// Missile_shot places the rocket at the fire position, (0, 1, 2).
		Assert.Equal (new Vector3 (0, 1, 2), GameObject.Find ("Rocket(Clone)").transform.position);
	}

	[Fact]
	public void ChangeControlsAlternatesButtonsAndTilt ()
	{
		ChangeSteerType steer = Load (2, () => Scenes.Add<ChangeSteerType> ("SteerButton"));
		// The control type is static, starts as "Buttons" and swaps with each call.
		Assert.Equal ("Buttons", ChangeSteerType.ControlType);
		steer.ChangeControls ();
		Assert.Equal ("Tilt", ChangeSteerType.ControlType);
		steer.ChangeControls ();
		Assert.Equal ("Buttons", ChangeSteerType.ControlType);
	}

	[Fact]
	public void TheCarDesignMaterialComesFromResourcesLiveOnlyInSceneZeroAndVehicleColorPaints ()
	{
		Func<int, Renderer> paint = scene => Load (scene, () => Scenes.Add<Renderer> ("Body").gameObject.AddComponent<ChangeVehicleMaterial> ().GetComponent<Renderer> ());
		PlayerPrefs.SetInt ("CarDesign", 3);
		Renderer body = paint (2);
		// Design 3 gives the material "car_body 3" once the scene loads.
		Assert.Equal ("car_body 3", body.material.name);
		PlayerPrefs.SetInt ("CarDesign", 9);
		Engine.Frame (0.02f);
		// Outside scene 0 a later preference change does not repaint; a fresh load with design 9
		// gets "car_body 1".
		Assert.Equal ("car_body 3", body.material.name);
		Assert.Equal ("car_body 1", paint (2).material.name);
		body = paint (0);
		PlayerPrefs.SetInt ("CarDesign", 5);
		Engine.Frame (0.02f);
		// In scene 0 the material follows the preference on the next frame.
		Assert.Equal ("car_body 5", body.material.name);

		VehicleColor color = Load (2, () => {
			VehicleColor paints = Scenes.Add<VehicleColor> ("Paints");
			paints.VehicleMaterial = new[] { new Material (), new Material () };
			paints.VehicleTextures = new[] { new Texture (), new Texture () };
			paints.Glow = new[] { new GameObject ("Glow0"), new GameObject ("Glow1") };
			return paints;
		});
		// Glow 0 starts active and the rest inactive.
		Assert.Equal (new[] { true, false }, color.Glow.Select (g => g.activeSelf));
		color.SetVehicleColor (1);
		// Choosing color 1 puts texture 1 on every vehicle material and leaves only glow 1 active.
		Assert.All (color.VehicleMaterial, m => Assert.Same (color.VehicleTextures [1], m.mainTexture));
		Assert.Equal (new[] { false, true }, color.Glow.Select (g => g.activeSelf));
	}
}
