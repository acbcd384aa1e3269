using UnityEngine;

public class MiniMapCameraFollow : MonoBehaviour
{


	public GameObject Target;
	public float Height;
	// Use this for initialization
	void Start ()
	{
		Target = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Looks up the Player tag again when the target is destroyed or inactive, so the camera
		// follows whichever object carries the tag now.
		if (!Target || !Target.activeSelf) {
			Target = GameObject.FindGameObjectWithTag ("Player");
		}
		// With no tagged player left, the camera stays where it is.
		if (Target) {
			transform.position = new Vector3 (Target.transform.position.x, Target.transform.position.y + Height, Target.transform.position.z);
		}
	}
}
