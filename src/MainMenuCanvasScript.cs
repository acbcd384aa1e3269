/*
 * Runs the main menu. Awake turns the stored "sound" flag into on or off, then sets
 * AudioListener.pause and the two toggle objects to match, and Sound later flips the same three
 * things. Start resets time scale, shows the menu and a banner. Escape toggles the exit box. Play
 * shows an interstitial and a loading panel, silences the camera's AudioSource, and loads the next
 * build index two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuCanvasScript : MonoBehaviour {
	public GameObject MainMenuPanel,LoadingPanel , Exit_box , soundOn , soundOff, M_Camera;

	public string MoreLink;
	public string ApkBundleId;
	public string Advertisment_1;
	public string Advertisment_2;

	// Use this for initialization
	void Awake () {
		
		// A missing key counts as on. Any stored value other than 1 counts as off and is rewritten
		// as 0.
		if (PlayerPrefs.GetInt ("sound") == 1 || !PlayerPrefs.HasKey ("sound")) {

			PlayerPrefs.SetInt ("sound", 1);

			// soundOff stays visible while sound is on and soundOn while it is off, in both Awake
			// and Sound.
			soundOff.SetActive (true);

			soundOn.SetActive (false);

			AudioListener.pause = false;

			PlayerPrefs.Save ();

		} else {

			PlayerPrefs.SetInt ("sound", 0);

			soundOff.SetActive (false);

			soundOn.SetActive (true);

			AudioListener.pause = true;

			PlayerPrefs.Save ();
		}
	}

	void Start () {

		Time.timeScale = 1;

		MainMenuPanel.SetActive (true);

		LoadingPanel.SetActive (false);

		Exit_box.SetActive (false);

		AdsManager.ShowBanner ();

	}
	
	// Update is called once per frame
	void Update () {


		if (Input.GetKeyUp(KeyCode.Escape)) {

			if (!Exit_box.activeSelf) {
				Exit_box.SetActive (true);
			} else {
				Exit_box.SetActive (false);
			}
		}

	}

	public void Play () {

		print ("Showing Interstitial at Level Selection...");

		AdsManager.ShowAdmobInterstitial ();

		LoadingPanel.SetActive (true);

		M_Camera.GetComponent<AudioSource> ().enabled = false;

		// Invoke looks the method up by name, so renaming GoToNextScene requires changing this
		// string too.
		Invoke ("GoToNextScene", 2f);

	}

	void GoToNextScene(){
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void Share () {

		SocialNetworks.ShareURL ("Water Power Boat Racing 3D: Jet Ski Speed Stunts", "https://play.google.com/store/apps/details?id="+ApkBundleId);
	}

	public void More () {

		Application.OpenURL(MoreLink);
	}

	public void Sound () {

		if (PlayerPrefs.GetInt ("sound") == 1) {

			AudioListener.pause = true;

			soundOff.SetActive (false);

			soundOn.SetActive (true);

			PlayerPrefs.SetInt ("sound", 0);
			PlayerPrefs.Save ();

		} else {

			AudioListener.pause = false;

			soundOff.SetActive (true);

			soundOn.SetActive (false);

			PlayerPrefs.SetInt ("sound", 1);
			PlayerPrefs.Save ();
		}
	}

	public void ExitYes () {

		PlayerPrefs.Save ();

		Exit_box.SetActive (false);

		PlayerPrefs.SetInt ("sound", 1);

		// Removing the key makes the next Awake treat sound as on, since a missing key counts as
		// on.
		PlayerPrefs.DeleteKey("sound");

		Application.Quit ();
	}

	public void ExitNo () {

		Exit_box.SetActive (false);

		MainMenuPanel.SetActive (true);
	}

	public void RateUs () {

		Application.OpenURL("https://play.google.com/store/apps/details?id="+ApkBundleId);
	}

	public void Advertisment_1_Function () {

		Application.OpenURL(Advertisment_1);

	}

	public void Advertisment_2_Function () {

		Application.OpenURL(Advertisment_2);

	}

	void DestroyAllNativeAdds ()
	{
	}
}
