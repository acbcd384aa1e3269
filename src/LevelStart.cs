/*
 * Plays a loading sequence. Start hides every light and the HUD, then the coroutine lights the
 * first three, one per second with a sound each, shows the HUD, hides the loading panel and
 * enables MainAud a second later.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour {

	public GameObject[] LoadingLights;

	public AudioClip Clip2;
	public GameObject LoadingPanel, HUD;
	public AudioSource MainAud;



	// Use this for initialization
	void Start () {
		for (int i = 0; i < LoadingLights.Length; i++) {
			LoadingLights [i].SetActive (false);
		}
			StartCoroutine (LoadLight ());
		HUD.SetActive(false);
	}

	IEnumerator LoadLight() {

		// LoadingLights must hold at least three entries.
		for (int i = 0; i < 3; i++) {
			LoadingLights [i].SetActive (true);
			GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (1);
		}
		HUD.SetActive(true);
		LoadingPanel.SetActive (false);
		yield return new WaitForSeconds (1);
		MainAud.enabled =true;
	}
}
