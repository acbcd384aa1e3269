/*
 * Each collision with an object tagged Ground calls OnGameOver on the CanvasController found on
 * "RCCCanvas" during Start.
 */
using UnityEngine;

public class ObjectFallScript : MonoBehaviour {

	public GameObject GUICanvas;

	private CanvasController GUIScript;

	void Start () {
		
		GUICanvas = GameObject.Find ("RCCCanvas");

		GUIScript = GUICanvas.GetComponent<CanvasController> ();
		
	}

	void OnCollisionEnter(Collision col){

		if (col.gameObject.tag == "Ground"){

			print ("GameFinishOnWoodFall");
			GUIScript.OnGameOver ();
		}
	}
}
