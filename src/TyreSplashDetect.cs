using UnityEngine;

public class TyreSplashDetect : MonoBehaviour {

	public GameObject Vehicle;

	private int CurrentSpeed;

	public GameObject WaterSplash;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Speed is truncated to an int, so the splash shows only from 4 upward. For example, 3.9
		// counts as 3 and hides it.
		CurrentSpeed = (int)Vehicle.GetComponent<RCCCarControllerV2> ().speed;

		if (CurrentSpeed > 3) {
			WaterSplash.SetActive (true);
		} else {
			WaterSplash.SetActive (false);
		}
	}
}
