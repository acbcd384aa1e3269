/*
 * Hides EnablingObjects at start. The first time the player or its collider enters the trigger, it
 * shows them and hides DisablingObjects, and IsEnabled makes later entries do nothing.
 */
using UnityEngine;

public class ObjectActivateScript : MonoBehaviour
{
	public GameObject[] EnablingObjects, DisablingObjects;
	bool IsEnabled;

	// Use this for initialization
	void Start ()
	{
		for (int i =0; i< EnablingObjects.Length; i++) {
			EnablingObjects [i].SetActive (false);
		}
	}

	void OnTriggerEnter (Collider col)
	{
		if (!IsEnabled) {
						if (col.gameObject.tag == "PlayerCollider" || col.gameObject.tag == "Player") {
								IsEnabled = true;
						for (int i =0; i< EnablingObjects.Length; i++) {
							EnablingObjects [i].SetActive (true);
						}
						for (int i =0; i< DisablingObjects.Length; i++) {
							DisablingObjects [i].SetActive (false);
						}
						}
				}
	}
}
