/*
 * Builds each scene's objects for the host. Every builder creates GameObjects, attaches the game's
 * behaviours and fills their fields; private serialized fields are set through reflection. Race
 * and Mission are holders returned to the host so it can reach objects the scripts do not expose.
 * Objects meant to be cloned, the ring and the particle systems, go through Engine.Prefab, which
 * takes them out of the engine's object list so they get no frames themselves. Behaviours left
 * disabled here still get Awake but no Start or Update until something enables them.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: each builder makes one scene's objects with their fields set as
/// the inspector would. Art is blank: textures, sprites and clips are empty assets.
/// </summary>
public static class Scenes
{
	public class Race
	{
		public GameModeSelection Mode;
		public CanvasController Canvas;
		public TimeCalculation Timer;
		public HealthbarScript Health;
		public GameObject Camera, Boat, Finish, Boundary;
	}

	public class Mission
	{
		public JetSkiControls JetSki;
		public Collider BoatCollider;
		public MissionComplete Finish;
		public Transform CamPos1;
	}

	/// <summary>
	/// Returns the component, not the new object, so callers reach the object through its
	/// gameObject.
	/// </summary>
	public static T Add<T> (string name) where T : Component, new() => new GameObject (name).AddComponent<T> ();

	public static Transform Point (string name, float x, float y, float z)
	{
		Transform point = new GameObject (name).transform;
		point.position = new Vector3 (x, y, z);
		return point;
	}

	/// <summary>Sets a private [SerializeField] field, as the inspector does.</summary>
	public static void SetSerialized (object script, string field, object value) =>
		script.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (script, value);

	static GameObject[] Objects (string name, int count)
	{
		GameObject[] objects = new GameObject[count];
		for (int i = 0; i < count; i++) {
			objects [i] = new GameObject (name + i);
		}
		return objects;
	}

	/// <summary>Scene 0 of the race: the main menu.</summary>
	public static MainMenuCanvasScript MainMenu ()
	{
		MainMenuCanvasScript menu = Add<MainMenuCanvasScript> ("MainMenuCanvas");
		menu.MainMenuPanel = new GameObject ("MainMenuPanel");
		menu.LoadingPanel = new GameObject ("LoadingPanel");
		menu.Exit_box = new GameObject ("Exit_box");
		menu.soundOn = new GameObject ("soundOn");
		menu.soundOff = new GameObject ("soundOff");
		menu.M_Camera = Add<AudioSource> ("MenuCamera").gameObject;
		menu.ApkBundleId = "com.example.boatracing";
		menu.MoreLink = "https://example.com/more";
		menu.Advertisment_1 = "https://example.com/ad1";
		menu.Advertisment_2 = "https://example.com/ad2";
		return menu;
	}

	/// <summary>Scene 1 of the race: level selection, one lock and button a level, two panels.</summary>
	public static LevelSelector LevelSelection ()
	{
		LevelSelector selector = Add<LevelSelector> ("LevelSelection");
		selector.Locks = Objects ("Lock", 2);
		selector.ButtonsAll = new[] { Add<Button> ("Level1"), Add<Button> ("Level2") };
		// All level buttons start not interactable, so any that Program later finds interactable
		// were turned on by the game's scripts.
		foreach (Button button in selector.ButtonsAll) {
			button.interactable = false;
		}
		selector.Panels = Objects ("Panel", 2);
		selector.Panels [1].SetActive (false);
		selector.LoadingSign = new GameObject ("LoadingSign");
		return selector;
	}

	/// <summary>Scene 2 of the race: levels, canvas, camera, the boat, its hearts, a boundary and the finish.</summary>
	public static Race RaceScene ()
	{
		Race race = new Race ();
		// Camera.main needs both the MainCamera tag and an enabled Camera component; an object
		// lacking either would not be found.
		race.Camera = new GameObject ("MainCamera") { tag = "MainCamera" };
		race.Camera.AddComponent<Camera> ();
		race.Camera.AddComponent<RCCCarCamera> ().enabled = false;
		race.Camera.AddComponent<RCCCamManager> ().enabled = false;

		race.Canvas = Add<CanvasController> ("RCCCanvas");
		race.Canvas.pauseMenu = new GameObject ("PauseMenu");
		race.Canvas.GameOverDialogue = new GameObject ("GameOverDialogue");
		race.Canvas.LevelCompleteDialogue = new GameObject ("LevelCompleteDialogue");
		race.Canvas.pause_btn = new GameObject ("PauseButton");
		race.Canvas.CheckPointMsg = new GameObject ("CheckPointMsg");

		GameObject manager = new GameObject ("GameManager");
		race.Mode = manager.AddComponent<GameModeSelection> ();
		race.Mode.LevelObjects = Objects ("Level", 2);
		race.Mode.MainCamera = race.Camera;
		GamePlayController play = manager.AddComponent<GamePlayController> ();
		play.MainCanvas = race.Canvas;
		// Left disabled like the camera scripts: the engine's Running check skips its Start and
		// Update, and the same holds for TimeCalculation below.
		play.enabled = false;
		race.Timer = manager.AddComponent<TimeCalculation> ();
		race.Timer.TimeLimits = new[] { 90, 120, 150, 180, 210, 240, 270, 300, 330, 360 };
		race.Timer.CurrentTime = Add<Text> ("CurrentTime");
		race.Timer.enabled = false;
		manager.AddComponent<CollisionEnablingScript> ();

		// These tags travel with the host's collisions. Program sends the Boundary object inside a
		// Collision and the Finish's Collider as a trigger.
		race.Boat = new GameObject ("Boat") { tag = "Player" };
		race.Boat.AddComponent<RCCCarControllerV2> ();
		race.Boat.AddComponent<VehicleCollision> ();
		race.Health = Add<HealthbarScript> ("Hearts");
		race.Health.Hearts = Objects ("Heart", 3);
		race.Boundary = new GameObject ("Boundary") { tag = "Boundary" };
		// The Finish needs a Collider component, because Program passes
		// race.Finish.GetComponent<Collider>() into OnTriggerEnter.
		race.Finish = Add<Collider> ("Finish").gameObject;
		race.Finish.tag = "End";
		return race;
	}

	/// <summary>Scene 1 of the ring mission: the mission menu with its eight panels and the garage.</summary>
	public static MenuManager MissionMenu ()
	{
		MenuManager menu = Add<MenuManager> ("MenuManager");
		// Eight panels with only the first one shown; Program reads panel 7 as the loading panel.
		menu.MenuPanel = Objects ("MenuPanel", 8);
		for (int i = 1; i < 8; i++) {
			menu.MenuPanel [i].SetActive (false);
		}
		menu.Textures = new Texture[] { new Texture { name = "Skin0" }, new Texture { name = "Skin1" }, new Texture { name = "Skin2" } };
		menu.JetSkiPart = new[] { Add<MeshRenderer> ("JetSkiBody").gameObject, Add<MeshRenderer> ("JetSkiSeat").gameObject };
		menu.JetSki = new GameObject ("JetSki");
		menu.JetSkiLock = new GameObject ("JetSkiLock");
		menu.NextButton = new GameObject ("NextButton");
		menu.LevelSelectionpanel = new GameObject ("LevelSelectionPanel");
		// Eleven buttons, Mission0 to Mission10, all not interactable and parented under the level
		// selection panel.
		for (int i = 0; i <= 10; i++) {
			Button level = Add<Button> ("Mission" + i);
			level.interactable = false;
			level.transform.parent = menu.LevelSelectionpanel.transform;
		}
		menu.Music = Add<AudioSource> ("Music").gameObject;
		menu.ButtonClick = Add<AudioSource> ("ButtonClick").gameObject;
		menu.Sounds = new Sprite[6];
		for (int i = 0; i < 6; i++) {
			menu.Sounds [i] = new Sprite { name = "Sprite" + i };
		}
		menu.Music1 = Add<Image> ("MusicButton").gameObject;
		menu.Sound1 = Add<Image> ("SoundButton").gameObject;
		menu.ControlButton = Add<Image> ("ControlButton").gameObject;
		menu.ControlButton.GetComponent<Image> ().sprite = menu.Sounds [4];
		menu.Button = new AudioClip ();
		// GetField looks for a non-public instance field of that name. If none is found it returns
		// null, and SetValue then throws a NullReferenceException.
		SetSerialized (menu, "inapp", Objects ("InApp", 2));
		return menu;
	}

	/// <summary>
	/// Scene 2 of the ring mission: a root whose first child "Boat" holds JetSkiControls, the boat's
	/// collider two levels below it, two ring positions ahead, the finish and the following camera.
	/// </summary>
	public static Mission MissionScene ()
	{
		Mission mission = new Mission ();
		GameObject root = new GameObject ("JetSkiRoot");
		GameObject boat = new GameObject ("Boat") { tag = "Player" };
		boat.transform.parent = root.transform;
		Transform body = new GameObject ("Body").transform;
		body.parent = boat.transform;
		mission.BoatCollider = Add<Collider> ("BoatCollider");
		mission.BoatCollider.transform.parent = body;

		// The ring is fully assembled before Engine.Prefab removes it and its children from the
		// scene list. The template itself never runs; only instances placed by RingInstantiation
		// do.
		GameObject ring = new GameObject ("Ring");
		ring.AddComponent<Animation> ();
		ring.AddComponent<Collider> ();
		ring.AddComponent<HurdleCont> ().RingParticles = Particles ("RingParticles");
		mission.JetSki = boat.AddComponent<JetSkiControls> ();
		// At 20 units a second, the rings at z = 40 and 80 and the finish at z = 120 are about 2,
		// 4 and 6 seconds of straight driving from the start.
		mission.JetSki.speed = 20;
		mission.JetSki.Ring = Engine.Prefab (ring);
		// Start places the first ring and sets count to 1. RingInstantiation indexes InsPos by
		// count, so a third call with these two entries would throw ArgumentOutOfRangeException.
		mission.JetSki.InsPos = new List<Transform> { Point ("RingPos1", 0, 0, 40), Point ("RingPos2", 0, 0, 80) };

		mission.Finish = Point ("MissionFinish", 0, 0, 120).gameObject.AddComponent<MissionComplete> ();
		mission.Finish.gameObject.AddComponent<Collider> ();
		mission.Finish.CamPos1 = mission.CamPos1 = Point ("CamPos1", 10, 15, 130);
		mission.Finish.MissionParticles = Particles ("MissionParticles");

		GameObject camera = new GameObject ("MainCamera") { tag = "MainCamera" };
		camera.AddComponent<Camera> ();
		// The follow target is the Boat, the transform JetSkiControls moves, not the root above
		// it.
		camera.AddComponent<SmoothFollow> ().target = boat.transform;
		return mission;
	}

	static ParticleSystem Particles (string name)
	{
		ParticleSystem particles = Add<ParticleSystem> (name);
		// Each particle system is tagged with its own name and then made a prefab, so it stays out
		// of the running scene.
		particles.gameObject.tag = name;
		Engine.Prefab (particles.gameObject);
		return particles;
	}
}
