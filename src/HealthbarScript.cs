using UnityEngine;

public class HealthbarScript : MonoBehaviour
{
	
	public GameObject[] Hearts;
		// Use this for initialization
		void Start ()
		{
	
		}

		// Update is called once per frame
		void Update ()
		{
				// Shows one heart per remaining chance, so Hearts must hold at least three
				// entries.
				for (int i =0; i<3; i++) {
						Hearts [i].SetActive (i < GamePlayController.Chances);
				}
				
		}
}
