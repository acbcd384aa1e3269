/*
 * Ends the run once, on the first trigger entry tagged Water: it shows WaterPanel, then two
 * seconds later calls OnGameOver on the CanvasController of the "RCCCanvas" object.
 */
using UnityEngine;

public class HeadTrigger : MonoBehaviour {

	public GameObject MainCanvas;

	public GameObject WaterPanel;

	private bool IsGameOver;

	// Use this for initialization
	void Start () {

		MainCanvas = GameObject.Find ("RCCCanvas");

		WaterPanel.SetActive (false);
	}

	void OnTriggerEnter (Collider col){

		if (col.gameObject.tag == "Water") {
			if (!IsGameOver) {

				IsGameOver = true;

				WaterPanel.SetActive (true);

				Invoke ("CallGameOver", 2f);

			}
		}

	}

	void CallGameOver(){

		MainCanvas.GetComponent<CanvasController> ().OnGameOver ();
	}
}
