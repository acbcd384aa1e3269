/*
 * Drives the level's UI state: pause and resume by button or Escape, retry and scene changes, and
 * the delayed level-complete and game-over dialogs. The static flags GamePlayEnabled, isPaused and
 * IsSuccess are reset in Start and read by other scripts. OnLevelComplete and OnGameOver stop
 * gameplay at once, then use Invoke to show their dialogs after 1 s and 0.5 s. IsSuccess and
 * IsFailed let each dialog appear only once, and once the success dialog has shown, the game-over
 * dialog no longer appears.
 */
using UnityEngine;

public class CanvasController: MonoBehaviour
{
	public static bool isPaused = false;
	public GameObject pauseMenu;
	public GameObject GameOverDialogue;
	public GameObject LevelCompleteDialogue;
	public GameObject pause_btn;
	public static bool GamePlayEnabled;
	public static bool IsSuccess;
	bool IsFailed;
	int CurrentLevel;
	public GameObject CheckPointMsg;
				// Use this for initialization
	void Start ()
	{
		// Time.timeScale persists across scene loads, so a scene left from the pause menu at 0
		// would otherwise start frozen.
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt ("sound") == 1) {
			AudioListener.pause = false;
		}
		GamePlayEnabled = true;
		IsSuccess = false;
		IsFailed = false;
		isPaused = false;
		pauseMenu.SetActive (false);
		GameOverDialogue.SetActive (false);
		LevelCompleteDialogue.SetActive (false);
		CheckPointMsg.SetActive (false);
		CurrentLevel = PlayerPrefs.GetInt ("level");
		print ("Level number: " + PlayerPrefs.GetInt ("level"));
		AdsManager.ShowBanner ();

	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!isPaused) {
				OnPause ();
			} else {
				OnResume ();
			}
		}

	}

	public void OnPause ()
	{
		isPaused = true;
		pause_btn.SetActive (false);
		pauseMenu.SetActive (true);
		GamePlayEnabled = false;
		AudioListener.pause = true;
		print ("Showing Unity Ad on Level Pause....");
		PlayerPrefs.SetInt ("CallUnity", 1);
		// With timeScale at 0, scaled deltaTime and Invoke timers stop until OnResume sets it back
		// to 1.
		Time.timeScale = 0;

        }

	public void OnResume ()
	{
		pause_btn.SetActive (true);
		isPaused = false;
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt ("sound") == 1) {
			AudioListener.pause = false;
		}
						 
		pauseMenu.SetActive (false);
		GamePlayEnabled = true;


	}

	public void OnRetry ()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

	public void OnMainMenu ()
	{
		Application.LoadLevel (0);
	}

	public void OnLevelChange ()
	{
		Application.LoadLevel (1);
	}

	public void OnLevelComplete ()
	{
		GamePlayEnabled = false;
		print ("Unlocked Levels: " + PlayerPrefs.GetInt ("UnlockedLevel"));
		// The unlock only advances when the next level is above the stored unlock and the stored
		// unlock is below 10. For example, on level 3 with UnlockedLevel 3, both UnlockedLevel and
		// level become 4, while replaying level 2 with UnlockedLevel 4 changes neither.
		if (PlayerPrefs.GetInt ("UnlockedLevel") < CurrentLevel + 1 && PlayerPrefs.GetInt ("UnlockedLevel") < 10) {
				
			PlayerPrefs.SetInt ("UnlockedLevel", CurrentLevel + 1);	
			PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
			PlayerPrefs.Save ();
		}

		Invoke ("ShowSuccessDialog", 1f);
	}

	public void ShowSuccessDialog ()
	{
		if (!IsSuccess) {
			IsSuccess = true;
			GamePlayEnabled = false;
			AudioListener.pause = true;
			LevelCompleteDialogue.SetActive (true);
			print ("Showing Interstitial at Level Complete....");
			AdsManager.ShowAdmobInterstitial ();
			Time.timeScale = 1;
		}
	}

	public void OnGameOver ()
	{
		GamePlayEnabled = false;
		PlayerPrefs.Save ();
		Invoke ("ShowGameOverDialogue", .5f);

	}

	public void ShowGameOverDialogue ()
	{
		if (!IsSuccess && !IsFailed) {
			AudioListener.pause = true;
			IsFailed = true;
			print ("gameFailed");
			GameOverDialogue.SetActive (true);
			print ("Showing Interstitial at Level Failed....");
			AdsManager.ShowAdmobInterstitial ();
			Time.timeScale = 1;
		}
	}

	public void ShowCheckPointMsg ()
	{
		CheckPointMsg.SetActive (true);
	}

	void CallAllNativeAdds ()
	{
	}

	void DestroyAllNativeAdds ()
	{
	}

	
}
