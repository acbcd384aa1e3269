/*
 * Measures this object's distance from the static NextTargetPosition, which starts at its own
 * position. At 3000 units or more it calls OnGameOver every frame, from 1500 units it blinks
 * Warning, and closer in it hides a shown warning.
 */
using UnityEngine;

public class DistanceControl : MonoBehaviour
{

		public Transform Environment;
		public GameObject Warning;
		private float time = 1.0f;
		bool check;
		bool isDisplayed;
		public CanvasController MainCanvas;
		public static Vector3 NextTargetPosition;
		void Start ()
		{
				NextTargetPosition = transform.position;
		}

		// Update is called once per frame
		void Update ()
		{
				if (Vector3.Distance (transform.position, NextTargetPosition) >= 3000) {
						MainCanvas.OnGameOver ();
				} else if (Vector3.Distance (transform.position, NextTargetPosition) >= 1500) {

						// time counts down from 1 s, and once it is negative the warning toggles
						// and time resets, so the warning flips about once a second.
						if (time >= 0.0f) {

								time -= Time.deltaTime;
								check = false;

						} else if (time < 0.0f && check == false) {
								time = 1.0f;
								check = true;
								if (isDisplayed) {
										Warning.SetActive (false);
								} else {
										Warning.SetActive (true);
								}
								isDisplayed = !isDisplayed;


						}
				} else if (isDisplayed) {
						// Back within 1500 units, a warning left on is hidden.
						Warning.SetActive (false);
						isDisplayed = false;
				}


		}
}
