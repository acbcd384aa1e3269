/*
 * Drives the main menu scene by showing one screen at a time out of the MenuPanel array, restoring
 * mute and lock settings from PlayerPrefs at Start, and letting the player cycle the jet ski
 * texture, pick a level, and toggle music, sound and tilt control. Most button handlers play the
 * Button clip through ButtonClick and then switch panels. PlayerPrefs holds the shared state:
 * Start and Update read it, and the toggles and NextGarageClick write it. Picking a level stores
 * its number in the static CurrentLevel, shows the loading screen and, when removads is 0,
 * schedules LevelToLoad to load build index 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Screens by index: 0 main, 1 garage, 2 missions, 3 settings, 4 and 5 the two sub-panels
    /// switched by settingPanel and musicPanel, 6 the panel Escape toggles on the main screen, 7
    /// loading; at least eight entries are indexed.
    /// </summary>
    public GameObject[] MenuPanel;
    /// <summary>
    /// Skins for the jet ski; TexInt indexes this array, and index 0 is the one that can be
    /// confirmed while JetSkiLock is 0.
    /// </summary>
    public Texture[] Textures;
    public GameObject[] JetSkiPart;
    public GameObject JetSki, JetSkiLock;
    public GameObject NextButton;
    public GameObject LevelSelectionpanel;
    public GameObject Music;
    public GameObject ButtonClick;
    /// <summary>
    /// Sprites that double as toggle state: 0 and 1 are sound on and muted, 2 and 3 music on and
    /// muted, 4 and 5 the two control-mode icons.
    /// </summary>
    public Sprite[] Sounds;
    public GameObject Music1, Sound1;
    public AudioClip Button;
    public GameObject ControlButton;
 
    /// <summary>
    /// Index of the texture currently on JetSkiPart, kept between 0 and Textures.Length - 1 by the
    /// arrow handlers.
    /// </summary>
    int TexInt;
    public int MissionNumber;
    /// <summary>
    /// Static, so the values outlive the SceneManager.LoadScene call and can be read from the next
    /// scene.
    /// </summary>
    public static int CurrentLevel;
    public static int CurrentRings;

    int h = 8;
    [SerializeField]
    private GameObject[] inapp;
    void Start()
    {
        if (PlayerPrefs.GetInt("removads", 0) == 1)
        {
            inapp[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("LevelsCompleted", 0) == 10)
        {
            inapp[1].SetActive(false);
        }

        // IsMusic 1 means muted; the sprite is set to match because MusicOn reads the sprite, not
        // the pref, to decide which way to toggle.
        if (PlayerPrefs.GetInt("IsMusic") == 1)
        {
            Music.GetComponent<AudioSource>().mute = true;
            Music1.GetComponent<Image>().sprite = Sounds[3];
        }
        else
        {
            Music.GetComponent<AudioSource>().mute = false;
            Music1.GetComponent<Image>().sprite = Sounds[2];
        }
        if (PlayerPrefs.GetInt("IsSound") == 1)
        {
            ButtonClick.GetComponent<AudioSource>().mute = true;
            Sound1.GetComponent<Image>().sprite = Sounds[1];
        }
        else
        {
            ButtonClick.GetComponent<AudioSource>().mute = false;
            Sound1.GetComponent<Image>().sprite = Sounds[0];
        }
        // Invoke in LevelSelection runs on scaled time, so with a time scale of 0 the delayed
        // level load would never fire.
        Time.timeScale = 1;
        // NextMission 1 opens the missions screen directly; otherwise only the main screen is left
        // visible. The flag is cleared below, so it affects one Start only.
        if (PlayerPrefs.GetInt("NextMission") == 1)
        {
            MissionsClick();
        }
        else
        {
            if (!MenuPanel[0].activeSelf)
            {
                MenuPanel[0].SetActive(true);

            }

            if (MenuPanel[1].activeSelf)
            {
                MenuPanel[1].SetActive(false);
            }
            if (MenuPanel[2].activeSelf)
            {
                MenuPanel[2].SetActive(false);
            }
            if (MenuPanel[3].activeSelf)
            {
                MenuPanel[3].SetActive(false);
            }
            if (MenuPanel[4].activeSelf)
            {
                MenuPanel[4].SetActive(false);
            }
            if (MenuPanel[5].activeSelf)
            {
                MenuPanel[5].SetActive(false);
            }
            if (MenuPanel[6].activeSelf)
            {
                MenuPanel[6].SetActive(false);
            }
            if (MenuPanel[7].activeSelf)
            {
                MenuPanel[7].SetActive(false);
            }
        }

        PlayerPrefs.SetInt("NextMission", 0);
        // The loop is inclusive: with LevelsCompleted 3, buttons 0 to 3 become interactable, which
        // opens the first level not yet completed. The panel needs at least LevelsCompleted + 1
        // children.
        for (int i = 0; i <= PlayerPrefs.GetInt("LevelsCompleted"); i++)
        {
            LevelSelectionpanel.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }
        // JetSkiLock 0 shows the lock overlay and 1 hides it; any other value leaves it as set in
        // the scene.
        if (PlayerPrefs.GetInt("JetSkiLock") == 0)
        {
            JetSkiLock.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("JetSkiLock") == 1)
        {
            JetSkiLock.SetActive(false);
        }
        // Both parts start on texture 0 with TexInt matching, which the Update checks and the
        // arrow handlers rely on.
        JetSkiPart[0].GetComponent<MeshRenderer>().material.mainTexture = Textures[0];
        JetSkiPart[1].GetComponent<MeshRenderer>().material.mainTexture = Textures[0];
        TexInt = 0;
    }

    void Update()
    {
        // While skins are locked, NextButton is shown only when texture 0 is on the jet ski, so a
        // locked skin cannot be confirmed.
        if (PlayerPrefs.GetInt("JetSkiLock") == 0)
        {
            if (!NextButton.activeSelf && JetSkiPart[0].GetComponent<MeshRenderer>().material.mainTexture == Textures[0])
            {
                NextButton.SetActive(true);
            }
            if (NextButton.activeSelf && JetSkiPart[0].GetComponent<MeshRenderer>().material.mainTexture != Textures[0])
            {
                NextButton.SetActive(false);
            }
        }
        // The arrow handlers show the lock for every index while skins are locked, so this check
        // hides it again on the next frame once TexInt is back at 0.
        if (PlayerPrefs.GetInt("JetSkiLock") == 0 && TexInt == 0)
        {
            if (JetSkiLock.activeSelf)
            {
                JetSkiLock.SetActive(false);
            }
        }
        // On the main screen Escape shows panel 6 (only when removads is 0) or hides it if already
        // shown; on garage, missions or settings it returns to the main screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
            if (MenuPanel[0].activeSelf && !MenuPanel[6].active)
            {
				if (PlayerPrefs.GetInt("removads", 0)==0)
				{
					MenuPanel[6].SetActive (true);
				}
            } else if (MenuPanel[0].activeSelf && MenuPanel[6].active)
            {
                MenuPanel[6].SetActive(false);
            }
            else if (MenuPanel[1].activeSelf || MenuPanel[2].activeSelf || MenuPanel[3].activeSelf)
            {
                MenuPanel[0].SetActive(true);

                if (MenuPanel[1].activeSelf)
                {
                    MenuPanel[1].SetActive(false);
                }
                if (MenuPanel[2].activeSelf)
                {
                    MenuPanel[2].SetActive(false);
                }
                if (MenuPanel[3].activeSelf)
                {
                    MenuPanel[3].SetActive(false);
                }
            }

        }
    }

	/// <summary>
	/// Plays the click, then opens an external store page; Link2 and RateUs do the same with other
	/// pages.
	/// </summary>
	public void Linkar()
	{
		ButtonClick.GetComponent<AudioSource> ().PlayOneShot (Button, 1.0f);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.gameone");
	}
	public void Link2()
	{
		ButtonClick.GetComponent<AudioSource> ().PlayOneShot (Button, 1.0f);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.gametwo");
	}
    /// <summary>
    /// Enables the jet ski model and shows only the garage among screens 0 to 3; screens 4 to 7 are
    /// left as they are.
    /// </summary>
    public void GarageClick()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        if (!JetSki.activeSelf)
        {
            JetSki.SetActive(true);
        }
        if (MenuPanel[0].activeSelf)
        {
            MenuPanel[0].SetActive(false);
        }
        if (!MenuPanel[1].activeSelf)
        {
            MenuPanel[1].SetActive(true);
        }
        if (MenuPanel[2].activeSelf)
        {
            MenuPanel[2].SetActive(false);
        }
        if (MenuPanel[3].activeSelf)
        {
            MenuPanel[3].SetActive(false);
        }
    }
    /// <summary>
    /// Shows only the missions screen among 0 to 3; Start and NextGarageClick also call it, so the
    /// click sound plays in those paths too.
    /// </summary>
    public void MissionsClick()
    {
		ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
		if (MenuPanel [0].activeSelf) {
			MenuPanel [0].SetActive (false);
		}
		if (MenuPanel [1].activeSelf) {
			MenuPanel [1].SetActive (false);
		}
		if (!MenuPanel [2].activeSelf) {
			MenuPanel [2].SetActive (true);
		}
		if (MenuPanel [3].activeSelf) {
			MenuPanel [3].SetActive (false);
		}
	}
    public void StoreClick()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
    }
    public void SettingsClick()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        if (MenuPanel[0].activeSelf)
        {
            MenuPanel[0].SetActive(false);
        }
        if (MenuPanel[1].activeSelf)
        {
            MenuPanel[1].SetActive(false);
        }
        if (MenuPanel[2].activeSelf)
        {
            MenuPanel[2].SetActive(false);
        }
        if (!MenuPanel[3].activeSelf)
        {
            MenuPanel[3].SetActive(true);
        }
    }
    public void RightTextureClick()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        // Steps right and stops at the last texture: with four textures, TexInt 3 stays 3. The
        // else branch only pulls an out-of-range TexInt back to the last index.
        if (TexInt < Textures.Length - 1)
        {
            TexInt++;
        }
        else if (TexInt >= Textures.Length)
        {
            TexInt = Textures.Length - 1;
        }
        if (TexInt < Textures.Length)
        {
            // With skins unlocked the lock is hidden; otherwise it ends up shown for every index,
            // including 0, and Update hides it for index 0.
            if (PlayerPrefs.GetInt("JetSkiLock") == 1)
            {
                if (JetSkiLock.activeSelf)
                {
                    JetSkiLock.SetActive(false);
                }
            }
            else
            {
                if (TexInt == 0)
                {
                    JetSkiLock.SetActive(false);
                }
                if (!JetSkiLock.activeSelf)
                {
                    JetSkiLock.SetActive(true);
                }
            }
            // Both parts get the same texture, so NextGarageClick and Update can read part 0
            // alone.
            JetSkiPart[0].GetComponent<MeshRenderer>().material.mainTexture = Textures[TexInt];
            JetSkiPart[1].GetComponent<MeshRenderer>().material.mainTexture = Textures[TexInt];
        }
    }
    public void LeftTextureClick()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        // Mirror of RightTextureClick, stopping at index 0 instead of the last one.
        if (TexInt > 0)
        {
            TexInt--;
        }
        else if (TexInt <= 0)
        {
            TexInt = 0;
        }
        if (TexInt >= 0)
        {
            if (PlayerPrefs.GetInt("JetSkiLock") == 1)
            {
                if (JetSkiLock.activeSelf)
                {
                    JetSkiLock.SetActive(false);
                }
            }
            else
            {
                if (TexInt == 0)
                {
                    JetSkiLock.SetActive(false);
                }
                if (!JetSkiLock.activeSelf)
                {
                    JetSkiLock.SetActive(true);
                }
            }
            JetSkiPart[0].GetComponent<MeshRenderer>().material.mainTexture = Textures[TexInt];
            JetSkiPart[1].GetComponent<MeshRenderer>().material.mainTexture = Textures[TexInt];
        }
    }
    public void NextGarageClick()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        // Finds the index by comparing texture references against Textures; if none matches,
        // SelectedTexture keeps its earlier value.
        for (int i = 0; i < Textures.Length; i++)
        {
            if (JetSkiPart[0].GetComponent<MeshRenderer>().material.mainTexture == Textures[i])
            {
                PlayerPrefs.SetInt("SelectedTexture", i);
            }
        }
		MissionsClick ();
    }

    public void LevelSelection(int LevelNum)
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        // Stored before LoadingPanel hides every screen; the scene load is scheduled one second
        // later, and only when removads is 0.
        CurrentLevel = LevelNum;
        LoadingPanel();

        if (PlayerPrefs.GetInt("removads", 0) == 0)
        {
            Invoke("LevelToLoad", 1);
        }
    }
    /// <summary>
    /// Only stores the value in the static CurrentRings; no screen or scene changes here.
    /// </summary>
    public void LevelRingsSelection(int Rings)
    {
        CurrentRings = Rings;
    }
    public void LevelToLoad()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        // Loads by build index 2, not by name, so the scene order in the build settings matters.
        SceneManager.LoadScene(2);
    }
	public void RateUs()
	{
		ButtonClick.GetComponent<AudioSource> ().PlayOneShot (Button, 1.0f);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamethree");
	}
	public void MoreGames()
	{
		ButtonClick.GetComponent<AudioSource> ().PlayOneShot (Button, 1.0f);
	}
    public void BackClick()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        // Same as the Escape path for screens 1 to 3; from any other screen the button only plays
        // the click.
        if (MenuPanel[1].activeSelf || MenuPanel[2].activeSelf || MenuPanel[3].activeSelf)
        {
            MenuPanel[0].SetActive(true);

            if (MenuPanel[1].activeSelf)
            {
                MenuPanel[1].SetActive(false);
            }
            if (MenuPanel[2].activeSelf)
            {
                MenuPanel[2].SetActive(false);
            }
            if (MenuPanel[3].activeSelf)
            {
                MenuPanel[3].SetActive(false);
            }
        }
    }
    public void MusicOn()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        // The current sprite decides the direction: Sounds[2] means music is on, so it mutes and
        // saves IsMusic 1; any other sprite turns music back on and saves 0.
        if (Music1.GetComponent<Image>().sprite == Sounds[2])
        {
            PlayerPrefs.SetInt("IsMusic", 1);
            // mute my music
            Music.GetComponent<AudioSource>().mute = true;
            Music1.GetComponent<Image>().sprite = Sounds[3];
        }
        else
        {
            PlayerPrefs.SetInt("IsMusic", 0);
            //turn my music on 
            Music.GetComponent<AudioSource>().mute = false;
            Music1.GetComponent<Image>().sprite = Sounds[2];
        }
    }
    public void SoundsOn()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        // Same scheme with Sounds[0] as the on state; muting ButtonClick silences the click clip
        // that every handler plays.
        if (Sound1.GetComponent<Image>().sprite == Sounds[0])
        {
            PlayerPrefs.SetInt("IsSound", 1);
            ButtonClick.GetComponent<AudioSource>().mute = true;
            Sound1.GetComponent<Image>().sprite = Sounds[1];
        }
        else
        {
            PlayerPrefs.SetInt("IsSound", 0);
            ButtonClick.GetComponent<AudioSource>().mute = false;
            Sound1.GetComponent<Image>().sprite = Sounds[0];
        }
    }
    /// <summary>
    /// Shows sub-panel 4 and hides 5, and does nothing if 4 is already shown; musicPanel is the
    /// mirror.
    /// </summary>
    public void settingPanel()
    {
        if (!MenuPanel[4].activeSelf)
        {
            MenuPanel[4].SetActive(true);
            MenuPanel[5].SetActive(false);
        }
    }
    public void musicPanel()
    {
        if (!MenuPanel[5].activeSelf)
        {
            MenuPanel[5].SetActive(true);
            MenuPanel[4].SetActive(false);
        }
    }
    public void Tilt()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);

        // Sounds[4] on the button means tilt is off, so pressing saves TiltCont 1 and swaps to
        // Sounds[5]; any other sprite saves 0 and swaps back.
        if (ControlButton.GetComponent<Image>().sprite == Sounds[4])
        {
            PlayerPrefs.SetInt("TiltCont", 1);
            print(PlayerPrefs.GetInt("TiltCont"));
            ControlButton.GetComponent<Image>().sprite = Sounds[5];
        }
        else
        {
            PlayerPrefs.SetInt("TiltCont", 0);
            print(PlayerPrefs.GetInt("TiltCont"));
            ControlButton.GetComponent<Image>().sprite = Sounds[4];
        }
    }
    /// <summary>
    /// Hides every screen and leaves only the loading screen 7 visible; unlike the click handlers,
    /// it plays no sound.
    /// </summary>
    public void LoadingPanel()
    {
        if (MenuPanel[0].activeSelf)
        {
            MenuPanel[0].SetActive(false);
        }
        if (MenuPanel[1].activeSelf)
        {
            MenuPanel[1].SetActive(false);
        }
        if (MenuPanel[2].activeSelf)
        {
            MenuPanel[2].SetActive(false);
        }
        if (MenuPanel[3].activeSelf)
        {
            MenuPanel[3].SetActive(false);
        }
        if (MenuPanel[4].activeSelf)
        {
            MenuPanel[4].SetActive(false);
        }
        if (MenuPanel[5].activeSelf)
        {
            MenuPanel[5].SetActive(false);
        }
        if (MenuPanel[6].activeSelf)
        {
            MenuPanel[6].SetActive(false);
        }
        if (!MenuPanel[7].activeSelf)
        {
            MenuPanel[7].SetActive(true);
        }
    }
    public void QuitYes()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        Application.Quit();
    }
    /// <summary>
    /// Returns to the main screen with every other screen hidden, including panel 6 and the loading
    /// screen.
    /// </summary>
    public void QuitNo()
    {
        ButtonClick.GetComponent<AudioSource>().PlayOneShot(Button, 1.0f);
        if (!MenuPanel[0].activeSelf)
        {
            MenuPanel[0].SetActive(true);
        }
        if (MenuPanel[1].activeSelf)
        {
            MenuPanel[1].SetActive(false);
        }
        if (MenuPanel[2].activeSelf)
        {
            MenuPanel[2].SetActive(false);
        }
        if (MenuPanel[3].activeSelf)
        {
            MenuPanel[3].SetActive(false);
        }
        if (MenuPanel[4].activeSelf)
        {
            MenuPanel[4].SetActive(false);
        }
        if (MenuPanel[5].activeSelf)
        {
            MenuPanel[5].SetActive(false);
        }
        if (MenuPanel[6].activeSelf)
        {
            MenuPanel[6].SetActive(false);
        }
        if (MenuPanel[7].activeSelf)
        {
            MenuPanel[7].SetActive(false);
        }

    }
	
}
