using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part on the stand-in engine. It registers the scenes the scripts load,
/// starts the first one and plays two sessions, a race and a ring mission, printing each step.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		RaceSession ();
		// Clears the race's scenes, saved preferences, input and time scale, so the mission
		// session starts from nothing the race left behind.
		Engine.Reset ();
		MissionSession ();
	}

	static void Scene (int buildIndex, string name, Action builder) => Engine.AddScene (buildIndex, () => {
		Console.WriteLine ($"== scene {buildIndex}: {name}");
		builder ();
	});

	static void Say (string step) => Console.WriteLine ("> " + step);

	static void RaceSession ()
	{
		Console.WriteLine ("=== Race session");
		MainMenuCanvasScript menu = null;
		LevelSelector selector = null;
		Scenes.Race race = null;
		Scene (0, "main menu", () => menu = Scenes.MainMenu ());
		Scene (1, "level selection", () => selector = Scenes.LevelSelection ());
		Scene (2, "race", () => race = Scenes.RaceScene ());
		Engine.LoadScene (0);
		// Run(0.5f) is 30 frames, and the first of them already gives each active, enabled
		// behaviour its Awake and Start.
		Engine.Run (0.5f);

		Say ("Play");
		menu.Play ();
		Engine.Run (2.1f);
		Say ("Goto_Level_X(2) while level 2 is locked");
		selector.Goto_Level_X (2);
		Engine.Run (0.1f);
		Console.WriteLine ($"still in scene {Application.loadedLevel}");
		Say ("Goto_Level_X(1)");
		selector.Goto_Level_X (1);
		Engine.Run (0.1f);

		race.Boat.GetComponent<RCCCarControllerV2> ().speed = 45;
		Engine.Run (3);
		Console.WriteLine ($"racing: level object {race.Mode.LevelObjects.First (l => l.activeSelf).name}, time left {race.Timer.CurrentTime.text}");
		Say ("Escape");
		Engine.Press (KeyCode.Escape);
		Engine.Run (1);
		Console.WriteLine ($"paused: {CanvasController.isPaused}, pause menu shown: {race.Canvas.pauseMenu.activeSelf}, time scale {Time.timeScale}, time left {race.Timer.CurrentTime.text}");
		Say ("Escape");
		Engine.Press (KeyCode.Escape);
		Engine.Run (1);
		Console.WriteLine ($"paused: {CanvasController.isPaused}, time scale {Time.timeScale}, time left {race.Timer.CurrentTime.text}");

		Say ("the boat hits a boundary");
		race.Boat.SendMessage ("OnCollisionEnter", new Collision (race.Boundary));
		Engine.Run (0.1f);
		Console.WriteLine ($"chances {GamePlayController.Chances}, hearts shown {race.Health.Hearts.Count (h => h.activeSelf)}");
		Engine.Run (2);
		Say ("the boat reaches the finish");
		race.Boat.SendMessage ("OnTriggerEnter", race.Finish.GetComponent<Collider> ());
		Engine.Run (1.5f);
		Console.WriteLine ($"level complete dialog shown: {race.Canvas.LevelCompleteDialogue.activeSelf}, UnlockedLevel {PlayerPrefs.GetInt ("UnlockedLevel")}, level {PlayerPrefs.GetInt ("level")}");
		Say ("OnLevelChange");
		race.Canvas.OnLevelChange ();
		Engine.Run (0.1f);
		Console.WriteLine ($"level 2 button on: {selector.ButtonsAll [1].interactable}, lock shown: {selector.Locks [1].activeSelf}");
	}

	static void MissionSession ()
	{
		Console.WriteLine ();
		Console.WriteLine ("=== Ring mission session");
		MenuManager menu = null;
		Scenes.Mission mission = null;
		Scene (1, "mission menu", () => menu = Scenes.MissionMenu ());
		Scene (2, "ring mission", () => mission = Scenes.MissionScene ());
		Engine.LoadScene (1);
		Engine.Run (0.5f);

		Say ("Tilt");
		menu.Tilt ();
		Say ("LevelRingsSelection(2), LevelSelection(0)");
		menu.LevelRingsSelection (2);
		menu.LevelSelection (0);
		Console.WriteLine ($"loading panel shown: {menu.MenuPanel [7].activeSelf}");
		Engine.Run (1.1f);

		Engine.Run (0.1f);
		// JetSkiControls.Start placed the first ring on the scene's first frame, so each of the
		// two passes drives to the ring that is then in the scene.
		for (int i = 0; i < mission.JetSki.InsPos.Count; i++) {
			Console.WriteLine ($"rings placed {mission.JetSki.count}, passed {HurdleCont.RingsPassed}");
			Transform ring = GameObject.Find ("Ring(Clone)").transform;
			// No axis or tilt is set after Reset, so both steering branches in
			// JetSkiControls.Update read zero and the jet ski runs straight ahead at 20 units a
			// second. The first ring, at z = 40, comes within 2 units after about 38 / 20 = 1.9 s,
			// roughly 114 frames.
			DriveTo (mission, ring.position);
			Say ($"the jet ski passes the ring at {ring.position}");
			ring.gameObject.SendMessage ("OnTriggerEnter", mission.BoatCollider);
			Engine.Run (0.6f);
		}
		Console.WriteLine ($"rings placed {mission.JetSki.count}, passed {HurdleCont.RingsPassed}");
		DriveTo (mission, mission.Finish.transform.position);
		Say ("the jet ski reaches the finish");
		mission.Finish.gameObject.SendMessage ("OnTriggerEnter", mission.BoatCollider);
		Console.WriteLine ($"LevelsCompleted {PlayerPrefs.GetInt ("LevelsCompleted")}");
		while (mission.JetSki.speed > 0.01f) {
			Console.WriteLine ($"speed {mission.JetSki.speed:F1}");
			Engine.Run (1);
		}
		Engine.Run (0.1f);
		Console.WriteLine ($"speed {mission.JetSki.speed:F1}, camera at {Camera.main.transform.position} panning to {mission.CamPos1.position}");
	}

	/// <summary>Runs frames until the jet ski is within 2 units of the point.</summary>
	static void DriveTo (Scenes.Mission mission, Vector3 point)
	{
		// Uses single 1/60 s frames instead of Run, so it stops on the first frame within 2 units.
		// At 20 units a second, a frame covers a third of a unit.
		while (Vector3.Distance (mission.JetSki.transform.position, point) > 2) {
			Engine.Frame (1f / 60);
		}
	}
}
