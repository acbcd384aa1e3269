/*
 * Tests for the mission scene and for single world scripts. Mission tests build the scene with
 * Scenes.MissionScene, while the others build a small scene inline with Scenes.Add and
 * Scenes.Point. Triggers and collisions are delivered with SendMessage, time passes through
 * Engine.Run and Engine.Frame, and input is set with Engine.SetTilt and Engine.SetAxis. Static
 * fields such as HurdleCont.RingsPassed, MenuManager.CurrentRings and CurrentLevel,
 * IndicatorArrow.NextTargetPosition and PlayDingSound.PlayingDing carry state between scripts, and
 * the tests set or read them directly.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionAndWorldTests : EngineTest
{
	[Fact]
	public void PassingARingCountsOncePlacesTheNextWhileAnyAreLeftAndRemovesIt ()
	{
		Scenes.Mission mission = Load (2, Scenes.MissionScene);
		// The first ring is looked for only after a second frame has run.
		Engine.Frame (0.02f);
		GameObject first = GameObject.Find ("Ring(Clone)");
		// The first ring stands at InsPos [0], and count then holds 1, the index of the next
		// position.
		Assert.Equal (mission.JetSki.InsPos [0].position, first.transform.position);
		Assert.Equal (1, mission.JetSki.count);
		Assert.True (first.GetComponent<Animation> ().IsPlaying ("RingRise"));
		// The same trigger is sent twice, but RingsPassed rises only once.
		first.SendMessage ("OnTriggerEnter", mission.BoatCollider);
		first.SendMessage ("OnTriggerEnter", mission.BoatCollider);
		Assert.Equal (1, HurdleCont.RingsPassed);
		Assert.Equal (2, mission.JetSki.count);
		Assert.True (first.GetComponent<Animation> ().IsPlaying ("CircleAnimation"));
		Assert.Equal (1, Count ("RingParticles(Clone)"));
		// After 0.6 s the passed ring and its particles have been destroyed, and the next ring
		// stands at InsPos [1].
		Engine.Run (0.6f);
		Assert.False (first);
		Assert.Equal (0, Count ("RingParticles(Clone)"));
		GameObject second = GameObject.Find ("Ring(Clone)");
		Assert.Equal (mission.JetSki.InsPos [1].position, second.transform.position);
		second.SendMessage ("OnTriggerEnter", mission.BoatCollider);
		// Passing the second ring places no third, because no position is left: count stays 2 and
		// no ring remains.
		Engine.Run (0.6f);
		Assert.Equal (2, HurdleCont.RingsPassed);
		Assert.Equal (2, mission.JetSki.count);
		Assert.Equal (0, Count ("Ring(Clone)"));
	}

	[Fact]
	public void EnoughRingsCompleteTheMissionTheBoatCoastsToAStopAndTheCameraPans ()
	{
		// Level 0 needs one ring, so passing a single ring before the finish completes the
		// mission.
		MenuManager.CurrentLevel = 0;
		MenuManager.CurrentRings = 1;
		Scenes.Mission mission = Load (2, Scenes.MissionScene);
		Engine.Frame (0.02f);
		GameObject.Find ("Ring(Clone)").SendMessage ("OnTriggerEnter", mission.BoatCollider);
		mission.Finish.gameObject.SendMessage ("OnTriggerEnter", mission.BoatCollider);
		// Completing level 0 saves LevelsCompleted 1, and the jet ski starts coasting at speed 8.
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelsCompleted"));
		Assert.Equal (8, mission.JetSki.speed);
		Assert.True (mission.JetSki.MissionAccomplished);
		// The coast is about 2 units of speed a second: near 4 after 2 s and 0 by 4.1 s.
		Engine.Run (2);
		Assert.InRange (mission.JetSki.speed, 3.9f, 4.1f);
		Assert.Equal (1, Count ("MissionParticles(Clone)"));
		Engine.Run (2.1f);
		Assert.Equal (0, mission.JetSki.speed);
		// By then the follow camera is switched off and the main camera is within 5 units of
		// CamPos1.
		Assert.False (Camera.main.GetComponent<SmoothFollow> ().enabled);
		Assert.InRange (Vector3.Distance (Camera.main.transform.position, mission.CamPos1.position), 0, 5);
	}

	[Fact]
	public void TooFewRingsEndInTheJetSkisGameOverWhichStopsIt ()
	{
		// Two rings are needed and none has been passed, so the finish ends the game instead.
		MenuManager.CurrentRings = 2;
		Scenes.Mission mission = Load (2, Scenes.MissionScene);
		mission.Finish.gameObject.SendMessage ("OnTriggerEnter", mission.BoatCollider);
		Assert.True (mission.JetSki.GameOver);
		Assert.False (mission.JetSki.MissionAccomplished);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelsCompleted"));
		Vector3 stopped = mission.JetSki.transform.position;
		// After game over the jet ski does not move for a whole second.
		Engine.Run (1);
		Assert.Equal (stopped, mission.JetSki.transform.position);
	}

	[Fact]
	public void TheJetSkiMovesAlongItsForwardAndSteersByTheAxisNotTheTiltUntilTheMissionIsDone ()
	{
		Transform jetSki = Load (2, Scenes.MissionScene).JetSki.transform;
		// TiltCont is not saved in this test, so the tilt must have no effect.
		Engine.SetTilt (new Vector3 (1, 0, 0));
		Vector3 start = jetSki.position;
		Engine.Run (1);
		// At speed 20 the jet ski covers about 20 units in one second and still faces +z.
		Assert.Equal (20, Vector3.Distance (start, jetSki.position), 2);
		Assert.Equal (1, jetSki.forward.z, 4);
		// A Horizontal axis of -1 held for one second turns the yaw from 0 to about 300 degrees,
		// that is, -60.
		Engine.SetAxis ("Horizontal", -1);
		Engine.Run (1);
		Assert.InRange (jetSki.eulerAngles.y, 299, 301);
		Engine.SetAxis ("Horizontal", 0);
		start = jetSki.position;
		Engine.Run (0.5f);
		// Half a second at speed 20 moves 10 units, so dividing the step by 10 gives the unit
		// forward vector if the motion follows it.
		Assert.InRange (Vector3.Distance ((jetSki.position - start) / 10, jetSki.forward), 0, 0.001f);
		// Once MissionAccomplished is set, axis input no longer turns the jet ski.
		jetSki.GetComponent<JetSkiControls> ().MissionAccomplished = true;
		Engine.SetAxis ("Horizontal", 1);
		Engine.Run (1);
		Assert.InRange (jetSki.eulerAngles.y, 299, 301);
	}

	[Fact]
	public void ObjectsStayOnlyOnTheirListedLevels ()
	{
		// For saved level 3, the object listing 1 and 3 stays active, and the one listing only 2
		// is switched off.
		PlayerPrefs.SetInt ("level", 3);
		ActiveOnSpecificLevels[] objects = Load (2, () => new[] { new[] { 1, 3 }, new[] { 2 } }.Select (levels => {
			ActiveOnSpecificLevels o = Scenes.Add<ActiveOnSpecificLevels> ("Ramp");
			o.SpecificLevels = levels;
			return o;
		}).ToArray ());
		Assert.True (objects [0].gameObject.activeSelf);
		Assert.False (objects [1].gameObject.activeSelf);
	}

	[Fact]
	public void TheLevelPicksItsSkyboxRandomBeyondEightAndTheAppearanceSetsLightAndFog ()
	{
		// Four skybox materials are offered.
		Material[] skies = { new Material (), new Material (), new Material (), new Material () };
		RenderSettings.fog = false;
		PlayerPrefs.SetInt ("level", 2);
		Load (2, () => {
			Scenes.Add<SkyBoxChanger> ("Sky").RandomSkyBoxes = skies;
			return Scenes.Add<GameAppearanceOveride> ("Appearance");
		});
		// Level 2 picks the fourth material, and the appearance script sets ambient 0.3 and turns
		// fog on.
		Assert.Same (skies [3], RenderSettings.skybox);
		Assert.Equal (0.3f, RenderSettings.ambientIntensity);
		Assert.True (RenderSettings.fog);
		// The skybox is cleared first, so finding it among the four proves that level 9 made a new
		// pick.
		PlayerPrefs.SetInt ("level", 9);
		RenderSettings.skybox = null;
		Load (2, () => Scenes.Add<SkyBoxChanger> ("Sky").RandomSkyBoxes = skies);
		Assert.Contains (RenderSettings.skybox, skies);
	}

	[Fact]
	public void TheBirdShowsWithinFiftyAndHidesBeyondSeventy ()
	{
		BirdEnabler nest = Load (2, () => {
			BirdEnabler enabler = Scenes.Add<BirdEnabler> ("Nest");
			enabler.Player = Scenes.Point ("Boat", 0, 0, 60);
			enabler.Bird = new GameObject ("Bird");
			enabler.Bird.SetActive (false);
			return enabler;
		});
		Func<float, bool> shownAt = z => {
			nest.Player.position = new Vector3 (0, 0, z);
			Engine.Frame (0.02f);
			return nest.Bird.activeSelf;
		};
		// The bird switches on and off with a gap between: hidden at 60, shown at 49 (within 50),
		// still shown at 60, hidden at 71 (beyond 70), and still hidden back at 60.
		Assert.False (shownAt (60));
		Assert.True (shownAt (49));
		Assert.True (shownAt (60));
		Assert.False (shownAt (71));
		Assert.False (shownAt (60));
	}

	[Fact]
	public void TheFirstPlayerEntryShowsAndHidesItsObjects ()
	{
		ObjectActivateScript zone = Load (2, () => {
			ObjectActivateScript trigger = Scenes.Add<ObjectActivateScript> ("Zone");
			trigger.EnablingObjects = new[] { new GameObject ("Ramp") };
			trigger.DisablingObjects = new[] { new GameObject ("Wall") };
			return trigger;
		});
		// Enabling objects are hidden at the start.
		Assert.False (zone.EnablingObjects [0].activeSelf);
		// A collider not tagged Player is ignored.
		zone.gameObject.SendMessage ("OnTriggerEnter", Scenes.Add<Collider> ("Buoy"));
		Assert.False (zone.EnablingObjects [0].activeSelf);
		Collider player = Scenes.Add<Collider> ("Boat");
		player.gameObject.tag = "Player";
		zone.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.True (zone.EnablingObjects [0].activeSelf);
		Assert.False (zone.DisablingObjects [0].activeSelf);
		// A second player entry changes nothing, so only the first entry acts.
		zone.DisablingObjects [0].SetActive (true);
		zone.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.True (zone.DisablingObjects [0].activeSelf);
	}

	[Fact]
	public void APlayerHitSoundsTheAlarmForSixSeconds ()
	{
		CarAlarmEnable car = Load (2, () => {
			AudioSource alarm = Scenes.Add<AudioSource> ("Car");
			alarm.enabled = false;
			return alarm.gameObject.AddComponent<CarAlarmEnable> ();
		});
		// A collision with a Player-tagged object turns the alarm source on.
		car.gameObject.SendMessage ("OnCollisionEnter", new Collision (new GameObject ("Boat") { tag = "Player" }));
		Engine.Frame (0.02f);
		Assert.True (car.GetComponent<AudioSource> ().enabled);
		// The alarm is still on at about 5.8 s and off by about 6.1 s, so it lasts six seconds.
		Engine.Run (5.8f);
		Assert.True (car.GetComponent<AudioSource> ().enabled);
		Engine.Run (0.3f);
		Assert.False (car.GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void TheSharkAttacksWhileAPlayerIsInsideAndFacesMainPlayer ()
	{
		SharkAI shark = Load (2, () => {
			SharkAI ai = Scenes.Add<Animator> ("Shark").gameObject.AddComponent<SharkAI> ();
			ai.MainPlayer = Scenes.Point ("Boat", 10, 0, 0);
			return ai;
		});
		// At the start the shark faces MainPlayer at (10, 0, 0), so its forward x is 1.
		Assert.Equal (1, shark.transform.forward.x, 3);
		Collider boat = Scenes.Add<Collider> ("BoatCollider");
		boat.gameObject.tag = "PlayerCollider";
		// Attack is true while a PlayerCollider-tagged collider is inside and false after it
		// leaves.
		shark.gameObject.SendMessage ("OnTriggerEnter", boat);
		Assert.True (shark.GetComponent<Animator> ().GetBool ("Attack"));
		shark.gameObject.SendMessage ("OnTriggerExit", boat);
		Assert.False (shark.GetComponent<Animator> ().GetBool ("Attack"));
	}

	[Fact]
	public void TheCameraSettlesTenUnitsBehindAndAboveTheTargetLookingAtIt ()
	{
		SmoothFollow follow = Load (2, () => {
			SmoothFollow camera = Scenes.Add<SmoothFollow> ("Camera");
			camera.target = Scenes.Point ("Boat", 0, 0, 0);
			camera.transform.position = new Vector3 (5, 20, 5);
			return camera;
		});
		// Starting from (5, 20, 5) with the target at the origin, after 5 s the camera sits 5
		// above and 10 behind the target along -z, facing it.
		Engine.Run (5);
		Vector3 camera = follow.transform.position;
		Assert.Equal (0, camera.x, 2);
		Assert.Equal (5, camera.y, 2);
		Assert.Equal (-10, camera.z, 2);
		Assert.InRange (Vector3.Distance (follow.transform.forward, (follow.target.position - camera).normalized), 0, 0.001f);
	}

	[Fact]
	public void TheMiniMapCameraStaysAboveThePlayerAndFindsTheNextOne ()
	{
		MiniMapCameraFollow map = Load (2, () => {
			new GameObject ("Boat") { tag = "Player" }.transform.position = new Vector3 (1, 2, 3);
			MiniMapCameraFollow camera = Scenes.Add<MiniMapCameraFollow> ("MiniMapCamera");
			camera.Height = 50;
			return camera;
		});
		// Height 50 is added to the player's (1, 2, 3), giving (1, 52, 3) after the first frame.
		Assert.Equal (new Vector3 (1, 52, 3), map.transform.position);
		// Once its target is destroyed, the camera finds the next Player-tagged object within 0.05
		// s and sits 50 above it.
		UnityEngine.Object.Destroy (map.Target);
		new GameObject ("JetSki") { tag = "Player" }.transform.position = new Vector3 (5, 0, 5);
		Engine.Run (0.05f);
		Assert.Equal (new Vector3 (5, 50, 5), map.transform.position);
	}

	[Fact]
	public void TheCameraOrbitsAtTwentyDegreesASecondAndRotorsTurnBySpeedEachFrame ()
	{
		camerarotation orbit = Load (2, () => {
			camerarotation camera = Scenes.Add<camerarotation> ("MenuCamera");
			camera.target = new GameObject ("JetSki");
			camera.transform.position = new Vector3 (10, 0, 0);
			RotorsRotate rotor = Scenes.Add<RotorsRotate> ("Rotor");
			rotor.speed = 5;
			rotor.Around = RotorsRotate.RotateAround.Around_Y;
			return camera;
		});
		Engine.Run (1);
		Vector3 at = orbit.transform.position;
		// The orbit runs 1.02 s in all, counting the frame Load ran, so 20 degrees a second gives
		// 20.4 degrees about the origin, with the radius kept at 10.
		Assert.Equal (20.4, Math.Atan2 (-at.z, at.x) * 180 / Math.PI, 2);
		Assert.Equal (10, at.magnitude, 3);
		Assert.Equal (305, GameObject.Find ("Rotor").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void TheScreenStaysBlackForASecondThenFadesToClear ()
	{
		Load (2, () => Scenes.Add<CameraFade> ("Fade"));
		Engine.Run (0.9f);
		// The screen stays fully black through about 0.92 s, and by about 1.32 s the fade has
		// reached clear.
		Assert.Equal (1, GUI.color.a);
		Engine.Run (0.4f);
		Assert.True (GUI.color.a <= 0);
	}

	[Fact]
	public void TheArrowFacesNextTargetPosition ()
	{
		IndicatorArrow.NextTargetPosition = new Vector3 (10, 0, 10);
		IndicatorArrow arrow = Load (2, () => Scenes.Add<IndicatorArrow> ("Arrow"));
		// From the origin, the target (10, 0, 10) lies 45 degrees from +z about the y axis.
		Assert.Equal (45, arrow.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void ThreeLoadingLightsASecondApartThenTheHudThenTheMainAudio ()
	{
		LevelStart start = Load (2, () => {
			LevelStart level = Scenes.Add<AudioSource> ("Start").gameObject.AddComponent<LevelStart> ();
			level.LoadingLights = new[] { new GameObject ("Light0"), new GameObject ("Light1"), new GameObject ("Light2") };
			level.LoadingPanel = new GameObject ("LoadingPanel");
			level.HUD = new GameObject ("HUD");
			level.MainAud = Scenes.Add<AudioSource> ("MainAudio");
			level.MainAud.enabled = false;
			return level;
		});
		Func<int> lit = () => start.LoadingLights.Count (l => l.activeSelf);
		// One light comes on about every second: one lit at 0.52 s, two at 1.52 s, three at 2.52
		// s. The HUD replaces the loading panel by 3.52 s, and the main audio starts by 4.52 s.
		Engine.Run (0.5f);
		Assert.Equal (1, lit ());
		Assert.False (start.HUD.activeSelf);
		Engine.Run (1);
		Assert.Equal (2, lit ());
		Engine.Run (1);
		Assert.Equal (3, lit ());
		Assert.False (start.HUD.activeSelf);
		Engine.Run (1);
		Assert.True (start.HUD.activeSelf);
		Assert.False (start.LoadingPanel.activeSelf);
		Assert.False (start.MainAud.enabled);
		Engine.Run (1);
		Assert.True (start.MainAud.enabled);
	}

	[Fact]
	public void DelayedAudioTheDingOncePerRequestAndTheButtonClick ()
	{
		AudioSource waves = Load (2, () => {
			AudioSourceDelay delay = Scenes.Add<AudioSource> ("Waves").gameObject.AddComponent<AudioSourceDelay> ();
			delay.delayTime = 2;
			Scenes.Add<AudioSource> ("Ding").gameObject.AddComponent<PlayDingSound> ();
			Scenes.Add<AudioSource> ("Click").gameObject.AddComponent<GUISounds> ().ButtonClick = new AudioClip ();
			return delay.GetComponent<AudioSource> ();
		});
		// With delayTime 2, the source is silent at about 1.92 s and playing by about 2.12 s.
		Engine.Run (1.9f);
		Assert.False (waves.isPlaying);
		Engine.Run (0.2f);
		Assert.True (waves.isPlaying);
		AudioSource ding = GameObject.Find ("Ding").GetComponent<AudioSource> ();
		Assert.False (ding.isPlaying);
		// Setting the static flag plays the ding within one frame and clears the flag, so each
		// request plays it once.
		PlayDingSound.PlayingDing = true;
		Engine.Frame (0.02f);
		Assert.True (ding.isPlaying);
		Assert.False (PlayDingSound.PlayingDing);
		GUISounds click = GameObject.Find ("Click").GetComponent<GUISounds> ();
		// ButtonClicked puts ButtonClick on the source as its clip and plays it.
		click.ButtonClicked ();
		Assert.Same (click.ButtonClick, click.GetComponent<AudioSource> ().clip);
		Assert.True (click.GetComponent<AudioSource> ().isPlaying);
	}
}
