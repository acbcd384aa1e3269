/*
 * Activates only the level object for the saved "level", clamped to the number of LevelObjects,
 * then enables the gameplay, timer and camera components.
 */
using UnityEngine;

public class GameModeSelection : MonoBehaviour
{

	public GameObject[] LevelObjects;
	int CurrentLevel;
	private int VehicleType;
	public GameObject MainCamera;
	public int sample;
	public bool IsTesting;
	void Start ()
	{
		IsTesting = false;
		CurrentLevel = PlayerPrefs.GetInt ("level");
		if (CurrentLevel > LevelObjects.Length) {
			CurrentLevel = LevelObjects.Length;		
		}
		for (int i=0; i< LevelObjects.Length; i++) {
			LevelObjects [i].SetActive (false);
		}
		// Levels count from 1: level 3 shows LevelObjects[2], and level 12 with 8 objects is
		// clamped to LevelObjects[7].
		LevelObjects [CurrentLevel - 1].SetActive (true);
		GetComponent<GamePlayController> ().enabled = true;
		GetComponent<TimeCalculation> ().enabled = true;
		MainCamera.GetComponent<RCCCarCamera> ().enabled = true;
	   MainCamera.GetComponent<RCCCamManager>().enabled = true;
	}


}
