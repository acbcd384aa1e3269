/*
 * Draws BG_Black over the whole screen in opaque black, waits one second, then lowers the alpha by
 * deltaTime/0.2 each frame, fading it out in about 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class CameraFade : MonoBehaviour
{


	public Texture2D BG_Black;
	Color guiColor;
	// Use this for initialization
	void Start ()
	{
		guiColor = Color.black;
		guiColor.a = 1;
		StartCoroutine (Fade ());
	}

	void OnGUI ()
	{
		
		GUI.color = guiColor;
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), BG_Black);
	}

	IEnumerator Fade ()
	{
		yield return new WaitForSeconds (1);
		do {
			guiColor.a -= Time.deltaTime / 0.2f;
			yield return null;
		} while (guiColor.a > 0f);

	}



}
