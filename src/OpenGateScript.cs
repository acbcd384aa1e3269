using UnityEngine;

public class OpenGateScript : MonoBehaviour
{
	public GameObject PlayerVehicle;

	// Use this for initialization
	void Start ()
	{
		// Looks up the tagged player only once, at start.
		PlayerVehicle = GameObject.FindGameObjectWithTag ("Player");
	}

	// Update is called once per frame
	void Update ()
	{
	
	}


}
