/*
 * Shows the Bird object once the player is within 50 units and hides it beyond 70 units; between
 * those distances it keeps whatever state it has.
 */
using UnityEngine;

public class BirdEnabler : MonoBehaviour
{

	public Transform Player;
	public GameObject Bird;
	void Update ()
	{
		print (gameObject.name + " : " + (int)Vector3.Distance (Player.position, transform.position));
		if (Vector3.Distance (Player.position, transform.position) < 50 && !Bird.activeSelf) {
			Bird.SetActive (true);
		}
		if (Vector3.Distance (Player.position, transform.position) > 70 && Bird.activeSelf) {
			Bird.SetActive (false);
		}

	}

}
