using UnityEngine;

public class CollisionEnablingScript : MonoBehaviour
{


	public static bool CollisionEnabled;
	float time;
	// Use this for initialization
	void Start ()
	{
		CollisionEnabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Once another script clears the flag, it turns back on after about three seconds.
		if (!CollisionEnabled) {
			if (time < 3) {
				time += Time.deltaTime;
			} else {
				CollisionEnabled = true;
				time = 0;
			}
		}
	}
}
