/*
 * Drives the level selection screen. Start raises the saved "UnlockedLevel" to at least 1 and
 * unlocks that many buttons. Goto_Level_X stores the chosen level under "level" and loads the next
 * build index. NextPanel and PrevPanel page through Panels using a 1-based CurrentPanel that wraps
 * at both ends.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelSelector : MonoBehaviour {

	public GameObject[] Locks;

	public Button[] ButtonsAll;

	public GameObject[] Panels;

	public GameObject LoadingSign;

	private int CurrentPanel = 1;

	// Use this for initialization
	void Start () {

		Time.timeScale = 1;

		if (PlayerPrefs.GetInt ("sound") == 1) {
			AudioListener.pause = false;
		}
		Panels [0].SetActive (true);

	
		if (PlayerPrefs.GetInt ("UnlockedLevel") == 0) {
			PlayerPrefs.SetInt ("UnlockedLevel", 1);
		}


		PlayerPrefs.Save ();

		// Entries 0 to UnlockedLevel-1 are unlocked, so Locks and ButtonsAll each need at least
		// UnlockedLevel entries.
		for(int i=0; i < PlayerPrefs.GetInt ("UnlockedLevel"); i++){
			Locks [i].SetActive(false);
			ButtonsAll [i].interactable =true;
		}

		LoadingSign.SetActive (false);

		AdsManager.ShowBanner ();

	}

	public void Goto_Level_X(int Target_Level){
		// With UnlockedLevel 3, a request for level 4 does nothing, while a request for level 2
		// loads.
		if (Target_Level <= PlayerPrefs.GetInt ("UnlockedLevel")) {
			PlayerPrefs.SetInt ("level", Target_Level);
			PlayerPrefs.Save ();
			Application.LoadLevel (Application.loadedLevel + 1);
			LoadingSign.SetActive (true);
		}
			

	}

	public void GoToNextScene() {
		
		PlayerPrefs.Save ();
		Application.LoadLevel (Application.loadedLevel + 1);

		LoadingSign.SetActive (true);

	}

	public void GoToPrevScene() {
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	public void NextPanel(){
		if (CurrentPanel < Panels.Length) {
			CurrentPanel += 1;
		} else {
			CurrentPanel = 1;
		}

		for (int i = 0; i < Panels.Length; i++) {
			// With 3 panels, NextPanel from 3 wraps to 1, so only Panels[0] stays active.
			if (i == (CurrentPanel-1)) {
				Panels [i].SetActive (true);
			} else {
				Panels [i].SetActive (false);
			}
		}
	}

	public void PrevPanel(){
		if (CurrentPanel > 1) {
			CurrentPanel -= 1;
		} else {
			CurrentPanel = Panels.Length;
		}

		for (int i = 0; i < Panels.Length; i++) {
			if (i == (CurrentPanel-1)) {
				Panels [i].SetActive (true);
			} else {
				Panels [i].SetActive (false);
			}
		}
	}

	void CallAllNativeAdds ()
	{
	}

	void DestroyAllNativeAdds ()
	{
	}

}
