using UnityEngine;

public class IndicatorArrow : MonoBehaviour
{

		public GameObject Target;
		/// <summary>
		/// Static, so other scripts set one target point shared by every arrow.
		/// </summary>
		public static 	Vector3 NextTargetPosition;
		 
		// Update is called once per frame
		void Update ()
		{

				transform.LookAt (NextTargetPosition);

		}
}
