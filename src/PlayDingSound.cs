using UnityEngine;

public class PlayDingSound : MonoBehaviour
{
		private AudioSource AudSrc;
		/// <summary>
		/// Any script can set this flag. Update plays the ding once and then clears it.
		/// </summary>
		public static bool PlayingDing;
		// Use this for initialization
		void Start ()
		{
				AudSrc = GetComponent<AudioSource> ();
				PlayingDing = false;
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (PlayingDing) {
						PlayDingOnce ();
						PlayingDing = false;
				}
		}
		public void PlayDingOnce ()
		{
	
				AudSrc.Play ();
		}
}
