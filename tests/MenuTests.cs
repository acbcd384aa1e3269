/*
 * Tests for the menu scenes: the main menu, the mission menu driven by MenuManager, the level
 * selector, the game mode selector and the splash screen. Each test loads a scene with Load, which
 * builds it and runs one frame. It then presses buttons by calling their public handlers, presses
 * keys or runs time, and checks which panels are active, which PlayerPrefs keys were written,
 * which level Application.loadedLevel reports and what was printed. Loading the same scene again
 * within one test starts its scripts afresh but keeps the PlayerPrefs written earlier in that
 * test, which is how saving and restoring are checked.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
	/// <summary>
	/// Store page prefix; each link test appends a package id to it.
	/// </summary>
	const string Store = "https://play.google.com/store/apps/details?id=";

	/// <summary>
	/// Active flags of the MenuPanel entries, in panel order, so that a whole screen can be
	/// compared in one assertion.
	/// </summary>
	static bool[] Shown (MenuManager menu) => menu.MenuPanel.Select (p => p.activeSelf).ToArray ();

	/// <summary>
	/// Builds the expected screen for eight panels, true only at the given indexes; for example,
	/// Only (3, 4) gives false, false, false, true, true, false, false, false. If MenuPanel has
	/// another length, the array comparison fails.
	/// </summary>
	static bool[] Only (params int[] panels) => Enumerable.Range (0, 8).Select (panels.Contains).ToArray ();

	[Fact]
	public void SoundIsOnAtFirstStartAndTheNextStartKeepsTheChoice ()
	{
		// On the first start no sound key exists, so the menu writes 1 and shows the soundOff
		// button.
		MainMenuCanvasScript menu = Load (0, Scenes.MainMenu);
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.True (menu.soundOff.activeSelf);
		// Sound switches to muted: the listener pauses, the buttons swap and 0 is saved.
		menu.Sound ();
		Assert.True (AudioListener.pause);
		Assert.True (menu.soundOn.activeSelf);
		Assert.False (menu.soundOff.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		// Unpausing here means the second load must pause again from the saved 0 rather than keep
		// the old state.
		AudioListener.pause = false;
		menu = Load (0, Scenes.MainMenu);
		Assert.True (AudioListener.pause);
		Assert.True (menu.soundOn.activeSelf);
		Assert.False (menu.soundOff.activeSelf);
	}

	[Fact]
	public void PlayShowsLoadingSilencesTheMenuCameraAndLoadsTheNextSceneTwoSecondsLater ()
	{
		MainMenuCanvasScript menu = Load (0, Scenes.MainMenu);
		// An empty scene 1 gives the delayed load a target.
		Engine.AddScene (1, () => { });
		menu.Play ();
		Assert.True (menu.LoadingPanel.activeSelf);
		Assert.False (menu.M_Camera.GetComponent<AudioSource> ().enabled);
		// After 1.9 s the menu is still loaded; after 2.1 s in all, scene 1 is.
		Engine.Run (1.9f);
		Assert.Equal (0, Application.loadedLevel);
		Engine.Run (0.2f);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void EscapeTogglesTheExitPromptExitNoClosesItExitYesForgetsSoundAndQuits ()
	{
		MainMenuCanvasScript menu = Load (0, Scenes.MainMenu);
		Press (KeyCode.Escape);
		Assert.True (menu.Exit_box.activeSelf);
		Press (KeyCode.Escape);
		Assert.False (menu.Exit_box.activeSelf);
		// The prompt is reopened so that ExitNo has something to close.
		Press (KeyCode.Escape);
		menu.ExitNo ();
		Assert.False (menu.Exit_box.activeSelf);
		Assert.True (menu.MainMenuPanel.activeSelf);
		// Quitting prints a line containing Application.Quit, and Printed captures it.
		Assert.Contains ("Application.Quit", Printed (menu.ExitYes));
		// ExitYes deletes the sound key, so the next start counts as a first start.
		Assert.False (PlayerPrefs.HasKey ("sound"));
	}

	[Fact]
	public void MainMenuLinksOpenTheirAddresses ()
	{
		MainMenuCanvasScript menu = Load (0, Scenes.MainMenu);
		// Share is checked only for the store address somewhere in its output, while the other
		// four links must print an OpenURL line.
		Assert.Contains (Store + "com.example.boatracing", Printed (menu.Share));
		Assert.Contains ("OpenURL: " + Store + "com.example.boatracing", Printed (menu.RateUs));
		Assert.Contains ("OpenURL: https://example.com/more", Printed (menu.More));
		Assert.Contains ("OpenURL: https://example.com/ad1", Printed (menu.Advertisment_1_Function));
		Assert.Contains ("OpenURL: https://example.com/ad2", Printed (menu.Advertisment_2_Function));
	}

	[Fact]
	public void PanelButtonsAndEscapeMoveBetweenMainGarageMissionsAndSettings ()
	{
		MenuManager menu = Load (1, Scenes.MissionMenu);
		// Panel indexes as this test drives them: 0 main, 1 garage, 2 missions, 3 settings, 4 and
		// 5 sub-panels shown beside 3, 6 the quit prompt over main, and 7 loading.
		Assert.Equal (Only (0), Shown (menu));
		menu.GarageClick ();
		Assert.Equal (Only (1), Shown (menu));
		Press (KeyCode.Escape);
		Assert.Equal (Only (0), Shown (menu));
		menu.MissionsClick ();
		Assert.Equal (Only (2), Shown (menu));
		menu.BackClick ();
		menu.SettingsClick ();
		Assert.Equal (Only (3), Shown (menu));
		// The settings sub-panels open next to panel 3 and replace each other.
		menu.settingPanel ();
		Assert.Equal (Only (3, 4), Shown (menu));
		menu.musicPanel ();
		Assert.Equal (Only (3, 5), Shown (menu));
		// QuitNo from settings goes straight back to the main panel alone.
		menu.QuitNo ();
		Assert.Equal (Only (0), Shown (menu));
		// Escape on the main panel opens prompt 6 beside it, and a second Escape closes it again.
		Press (KeyCode.Escape);
		Assert.Equal (Only (0, 6), Shown (menu));
		Press (KeyCode.Escape);
		Assert.Equal (Only (0), Shown (menu));
		Assert.Contains ("Application.Quit", Printed (menu.QuitYes));
	}

	[Fact]
	public void EscapeIgnoresOtherPanelsPanelSixStaysShutWithRemovadsNextMissionOpensMissionsOnce ()
	{
		MenuManager menu = Load (1, Scenes.MissionMenu);
		// While loading panel 7 is showing, Escape changes nothing.
		menu.LoadingPanel ();
		Press (KeyCode.Escape);
		Assert.Equal (Only (7), Shown (menu));
		// With removads saved, Escape on the main panel leaves prompt 6 shut.
		PlayerPrefs.SetInt ("removads", 1);
		menu.QuitNo ();
		Press (KeyCode.Escape);
		Assert.Equal (Only (0), Shown (menu));
		// NextMission 1 makes the next load open the missions panel, and the load after that shows
		// main again, so the flag is used up once.
		PlayerPrefs.SetInt ("NextMission", 1);
		Assert.Equal (Only (2), Shown (Load (1, Scenes.MissionMenu)));
		Assert.Equal (Only (0), Shown (Load (1, Scenes.MissionMenu)));
	}

	[Fact]
	public void MusicAndSoundTogglesMuteSaveAndAreRestoredAtStart ()
	{
		MenuManager menu = Load (1, Scenes.MissionMenu);
		// Starting from sound on, one call to each handler mutes its source and saves 1.
		menu.MusicOn ();
		menu.SoundsOn ();
		Assert.True (menu.Music.GetComponent<AudioSource> ().mute);
		Assert.True (menu.ButtonClick.GetComponent<AudioSource> ().mute);
		Assert.Equal (1, PlayerPrefs.GetInt ("IsMusic"));
		Assert.Equal (1, PlayerPrefs.GetInt ("IsSound"));
		// A reload restores both mutes from the prefs and shows Sounds [1] on the sound button.
		menu = Load (1, Scenes.MissionMenu);
		Assert.True (menu.Music.GetComponent<AudioSource> ().mute);
		Assert.True (menu.ButtonClick.GetComponent<AudioSource> ().mute);
		Assert.Equal (menu.Sounds [1], menu.Sound1.GetComponent<Image> ().sprite);
		// A second MusicOn unmutes the music and saves 0.
		menu.MusicOn ();
		Assert.False (menu.Music.GetComponent<AudioSource> ().mute);
		Assert.Equal (0, PlayerPrefs.GetInt ("IsMusic"));
	}

	[Fact]
	public void TiltIsSavedAndTheJetSkiThenSteersByTilt ()
	{
		MenuManager menu = Load (1, Scenes.MissionMenu);
		// Tilt toggles TiltCont: after two calls it is 0 and after a third it is 1.
		menu.Tilt ();
		menu.Tilt ();
		Assert.Equal (0, PlayerPrefs.GetInt ("TiltCont"));
		menu.Tilt ();
		Assert.Equal (1, PlayerPrefs.GetInt ("TiltCont"));
		// With TiltCont 1 saved, the mission steers from the accelerometer, so an x tilt of 0.5
		// held for one second ends at a yaw near 30 degrees.
		Scenes.Mission mission = Load (2, Scenes.MissionScene);
		Engine.SetTilt (new Vector3 (0.5f, 0, 0));
		Engine.Run (1);
		Assert.InRange (mission.JetSki.transform.eulerAngles.y, 29, 31);
	}

	[Fact]
	public void GarageArrowsStopAtTheEndsAndLockAndNextFollowJetSkiLock ()
	{
		MenuManager menu = Load (1, Scenes.MissionMenu);
		// The body material is read once; the later assertions see that same material changed by
		// the texture clicks.
		Material body = menu.JetSkiPart [0].GetComponent<MeshRenderer> ().material;
		menu.GarageClick ();
		Assert.False (menu.JetSkiLock.activeSelf);
		Assert.True (menu.NextButton.activeSelf);
		// Three right clicks from texture 0 end on Textures [2], not past it, so the arrow stops
		// at the last texture.
		for (int i = 0; i < 3; i++) {
			menu.RightTextureClick ();
		}
		// A frame runs before the material is read, so the check holds whether the texture is
		// applied in the click or in the frame.
		Engine.Frame (0.02f);
		Assert.Equal (menu.Textures [2], body.mainTexture);
		// Texture 2 is locked: the lock shows and Next is hidden.
		Assert.True (menu.JetSkiLock.activeSelf);
		Assert.False (menu.NextButton.activeSelf);
		for (int i = 0; i < 3; i++) {
			menu.LeftTextureClick ();
		}
		Engine.Frame (0.02f);
		Assert.Equal (menu.Textures [0], body.mainTexture);
		Assert.False (menu.JetSkiLock.activeSelf);
		Assert.True (menu.NextButton.activeSelf);
		// From texture 1, Next saves 1 as SelectedTexture and opens missions panel 2.
		menu.RightTextureClick ();
		menu.NextGarageClick ();
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedTexture"));
		Assert.Equal (Only (2), Shown (menu));
		// Once JetSkiLock is saved as 1, texture 2 shows no lock.
		PlayerPrefs.SetInt ("JetSkiLock", 1);
		menu.RightTextureClick ();
		Assert.False (menu.JetSkiLock.activeSelf);
	}

	[Fact]
	public void MissionButtonsFollowLevelsCompletedLevelSelectionLoadsASecondLaterInappHides ()
	{
		// With LevelsCompleted 2, buttons 0 to 2 are interactable and button 3 is not, which is
		// the completed count plus one.
		PlayerPrefs.SetInt ("LevelsCompleted", 2);
		MenuManager menu = Load (1, Scenes.MissionMenu);
		Engine.AddScene (2, () => { });
		bool[] open = Enumerable.Range (0, 4).Select (i => menu.LevelSelectionpanel.transform.GetChild (i).GetComponent<Button> ().interactable).ToArray ();
		Assert.Equal (new[] { true, true, true, false }, open);
		Assert.NotNull (GameObject.Find ("InApp0"));
		Assert.NotNull (GameObject.Find ("InApp1"));
		// The ring count and the level go into static fields for the mission scene, and loading
		// panel 7 is shown.
		menu.LevelRingsSelection (3);
		menu.LevelSelection (1);
		Assert.Equal (3, MenuManager.CurrentRings);
		Assert.Equal (1, MenuManager.CurrentLevel);
		Assert.Equal (Only (7), Shown (menu));
		// Scene 2 is loaded after about one second: not at 0.9 s, but by 1.1 s.
		Engine.Run (0.9f);
		Assert.Equal (1, Application.loadedLevel);
		Engine.Run (0.2f);
		Assert.Equal (2, Application.loadedLevel);
		// With removads saved, both InApp objects are gone; Find gives null for an inactive or
		// destroyed object alike.
		PlayerPrefs.SetInt ("removads", 1);
		PlayerPrefs.SetInt ("LevelsCompleted", 10);
		Load (1, Scenes.MissionMenu);
		Assert.Null (GameObject.Find ("InApp0"));
		Assert.Null (GameObject.Find ("InApp1"));
	}

	[Fact]
	public void MissionMenuLinksOpenTheirAddresses ()
	{
		MenuManager menu = Load (1, Scenes.MissionMenu);
		Assert.Contains ("OpenURL: " + Store + "com.example.gameone", Printed (menu.Linkar));
		Assert.Contains ("OpenURL: " + Store + "com.example.gametwo", Printed (menu.Link2));
		Assert.Contains ("OpenURL: " + Store + "com.example.gamethree", Printed (menu.RateUs));
	}

	[Fact]
	public void LevelOneIsUnlockedAtFirstAndALockedLevelIsIgnored ()
	{
		LevelSelector selector = Load (1, Scenes.LevelSelection);
		Engine.AddScene (2, () => { });
		// The first load writes UnlockedLevel 1, so level 1 is open and level 2 is locked.
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.False (selector.Locks [0].activeSelf);
		Assert.True (selector.ButtonsAll [0].interactable);
		Assert.True (selector.Locks [1].activeSelf);
		Assert.False (selector.ButtonsAll [1].interactable);
		// Level 2 is above UnlockedLevel, so nothing loads and no level key is written.
		selector.Goto_Level_X (2);
		Engine.Frame (0.02f);
		Assert.Equal (1, Application.loadedLevel);
		Assert.False (PlayerPrefs.HasKey ("level"));
		// An open level shows the loading sign at once, loads scene 2 within the next frame and
		// saves the chosen level.
		selector.Goto_Level_X (1);
		Assert.True (selector.LoadingSign.activeSelf);
		Engine.Frame (0.02f);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void UnlockedButtonsTurnOnScenesStepAndPanelsWrapAround ()
	{
		PlayerPrefs.SetInt ("UnlockedLevel", 2);
		LevelSelector selector = Load (1, Scenes.LevelSelection);
		Engine.AddScene (0, () => { });
		Engine.AddScene (2, () => { });
		Assert.True (selector.ButtonsAll [1].interactable);
		Assert.False (selector.Locks [1].activeSelf);
		// With two panels, Next from the last one wraps to the first, and Prev from the first
		// wraps to the last.
		selector.NextPanel ();
		Assert.Equal (new[] { false, true }, selector.Panels.Select (p => p.activeSelf));
		selector.NextPanel ();
		Assert.Equal (new[] { true, false }, selector.Panels.Select (p => p.activeSelf));
		selector.PrevPanel ();
		Assert.Equal (new[] { false, true }, selector.Panels.Select (p => p.activeSelf));
		selector.GoToNextScene ();
		Engine.Frame (0.02f);
		Assert.Equal (2, Application.loadedLevel);
		// The scene is loaded afresh because GoToNextScene has already left scene 1.
		Load (1, Scenes.LevelSelection).GoToPrevScene ();
		Engine.Frame (0.02f);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void GameModesLoadTheirScenesWithTheLoadingPanel ()
	{
		// Each call reloads scene 5 with a new selector and loading panel, so every mode starts
		// from the selector scene.
		Func<GameModeSelectorScene> modes = () => Load (5, () => {
			GameModeSelectorScene selector = Scenes.Add<GameModeSelectorScene> ("GameModes");
			selector.LoadingPanel = new GameObject ("LoadingPanel");
			return selector;
		});
		Engine.AddScene (4, () => { });
		Engine.AddScene (6, () => { });
		GameModeSelectorScene scene = modes ();
		Assert.False (scene.LoadingPanel.activeSelf);
		// FreeMode shows the loading panel and then loads scene 6.
		scene.FreeMode ();
		Assert.True (scene.LoadingPanel.activeSelf);
		Engine.Frame (0.02f);
		Assert.Equal (6, Application.loadedLevel);
		modes ().ChallangeMode ();
		Engine.Frame (0.02f);
		Assert.Equal (4, Application.loadedLevel);
		// modes () had just reloaded scene 5, so reading 4 afterwards proves that BackToPrevious
		// loaded scene 4.
		modes ().BackToPrevious ();
		Engine.Frame (0.02f);
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void SplashLoadsTheNextScene ()
	{
		Engine.AddScene (1, () => { });
		// The splash has already loaded scene 1 by the end of the single frame that Load runs.
		Load (0, () => Scenes.Add<SplashScreen> ("Splash"));
		Assert.Equal (1, Application.loadedLevel);
	}
}
