/*
 * At scene start, sets ambient light intensity to 0.3 and turns on fog.
 */
using UnityEngine;

public class GameAppearanceOveride : MonoBehaviour
{
	public Material SkyBox;
	// Use this for initialization
	void Start ()
	{
		RenderSettings.ambientIntensity = 0.3f;
		RenderSettings.fog = true;
	}

}
