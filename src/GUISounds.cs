using UnityEngine;

public class GUISounds : MonoBehaviour {
		public AudioClip ButtonClick;
		// Use this for initialization
		void Start ()
		{

		}

		// Update is called once per frame
		void Update ()
		{

		}
			/// <summary>
			/// Public so UI buttons can call it. It sets the clip before each play.
			/// </summary>
			public void ButtonClicked ()
			{
					GetComponent<AudioSource> ().clip = ButtonClick;
				GetComponent<AudioSource> ().Play ();
			}
}
