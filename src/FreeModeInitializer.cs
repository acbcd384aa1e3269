/*
 * Fills Players with the scene objects named by "PlayerName_1" onward, up to "TotalVehicles". It
 * activates only the vehicle chosen by VehicleType and points the RCC camera scripts at that
 * vehicle.
 */
using UnityEngine;

public class FreeModeInitializer : MonoBehaviour {

	public GameObject[] Players;
	public GameObject MainCamera;
	private int VehicleType;
	public int TruckTypeSample;
	public bool IsTruckTesting;
	// Use this for initialization
	void Start ()
	{
		IsTruckTesting = false;
		if (IsTruckTesting) {
			PlayerPrefs.SetInt ("VehicleType", TruckTypeSample);
		}
		VehicleType = PlayerPrefs.GetInt ("VehicleType");
		Players=new GameObject[PlayerPrefs.GetInt("TotalVehicles")];
		for (int i=0; i<Players.Length; i++) {
						Players [i] = GameObject.Find (PlayerPrefs.GetString ("PlayerName_" + (i + 1)));
				}


		for (int i =0; i< Players.Length; i++) {
			// VehicleType counts from 1, so a VehicleType of 2 keeps Players[1] active and
			// disables every other vehicle.
			if(i!=(VehicleType-1)){
				Players[i].SetActive(false);
			}
			else{
				Players[i].SetActive(true);
			}
				}
		MainCamera.GetComponent<RCCCarCamera> ().playerCar = Players [VehicleType-1].transform;
		MainCamera.GetComponent<RCCCarCamera> ().enabled =true;
		Players [VehicleType-1].GetComponent<RCCCarCameraConfig>().enabled =true;
		MainCamera.GetComponent<RCCCamManager>().enabled=true;
	}
}
