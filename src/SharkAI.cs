/*
 * Turns the object toward MainPlayer every frame, and sets its Animator's Attack flag while a
 * collider whose tag contains "Player" is inside its trigger.
 */
using UnityEngine;

public class SharkAI : MonoBehaviour {
	public Transform MainPlayer;
	
	void OnTriggerEnter(Collider col){
		// Contains matches any tag that includes the substring, not only the exact tag "Player".
		if(col.transform.gameObject.tag.Contains("Player")){
			if(!GetComponent<Animator>().GetBool("Attack")){
				GetComponent<Animator>().SetBool("Attack",true);
			}
		}
	}
	
	void OnTriggerExit(Collider col){
		if(col.transform.gameObject.tag.Contains("Player")){
			if(GetComponent<Animator>().GetBool("Attack")){
				GetComponent<Animator>().SetBool("Attack",false);
			}
		}
	}
	
	void Update () {
		transform.LookAt(MainPlayer.position);
	}
}
