/*
 * Handles vehicle contacts. Entering an End trigger completes the level once after 0.25 seconds.
 * Touching a Boundary costs one of GamePlayController.Chances while
 * CollisionEnablingScript.CollisionEnabled is set, and clears that flag. Hitting a Hurdle ends the
 * game once.
 */
using UnityEngine;

public class VehicleCollision : MonoBehaviour {

	public GameObject MainCanvas;

	/// <summary>
	/// Static, so all instances share it; Start resets it to false for each new scene.
	/// </summary>
	public static bool isFinishPoint;

	private bool IsGameOver;

	private bool IsGameComplete;

	// Use this for initialization
	void Start () {

		MainCanvas = GameObject.Find ("RCCCanvas");

		isFinishPoint = false;
	}

	void OnTriggerEnter (Collider col){

		if (col.gameObject.tag == "End") {

			if (!IsGameComplete) {

				IsGameComplete = true;

				isFinishPoint = true;

				Invoke ("CallGameComplete", 0.25f);
			}
		}
	}
		
	void CallGameOver(){

		MainCanvas.GetComponent<CanvasController> ().OnGameOver ();

		IsGameOver = true;
	}

	void CallGameComplete(){

		MainCanvas.GetComponent<CanvasController> ().OnLevelComplete ();

		IsGameComplete = true;
	}
		
	void OnCollisionEnter (Collision col){

		if (col.gameObject.tag == "Boundary") {
			// Clearing the shared flag means further Boundary hits cost nothing until other code
			// sets it again.
			if (CollisionEnablingScript.CollisionEnabled) {
				CollisionEnablingScript.CollisionEnabled = false;
				GamePlayController.Chances--;
				Handheld.Vibrate ();
			}
		}

		if (col.gameObject.tag == "Hurdle") {

			if (!IsGameOver) {
				IsGameOver = true;
				print ("GameOverOnTrafic");
				MainCanvas.GetComponent<CanvasController> ().OnGameOver ();  
				Handheld.Vibrate ();
			}

		}
	}
}
