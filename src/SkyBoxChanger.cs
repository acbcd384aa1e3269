/*
 * Picks the scene skybox from RandomSkyBoxes by the saved level: levels 1 to 8 map to fixed
 * entries, and any other level picks a random one.
 */
using UnityEngine;

public class SkyBoxChanger : MonoBehaviour
{

	public Material[] RandomSkyBoxes;

	void Start ()
	{
		print (PlayerPrefs.GetInt ("level"));
		// The fixed cases use indices up to 3, so RandomSkyBoxes needs at least four materials.
		switch (PlayerPrefs.GetInt ("level")) {
				case 1: 
					print ("value is 1...");
					RenderSettings.skybox = RandomSkyBoxes [1];
						break;
				case 2:
					RenderSettings.skybox = RandomSkyBoxes [3];
						break;
				case 3:
					RenderSettings.skybox = RandomSkyBoxes [2];
					break;
				case 4:
					RenderSettings.skybox = RandomSkyBoxes [0];
					break;
				case 5:
					RenderSettings.skybox = RandomSkyBoxes [3];
					break;
				case 6:
					RenderSettings.skybox = RandomSkyBoxes [1];
					break;
				case 7:
					RenderSettings.skybox = RandomSkyBoxes [0];
					break;
				case 8:
					RenderSettings.skybox = RandomSkyBoxes [3];
					break;

				default:
					print ("value is random...");
					// Random.Range with int arguments excludes the maximum, so with four materials
					// it returns 0 to 3.
					RenderSettings.skybox = RandomSkyBoxes [Random.Range(0,RandomSkyBoxes.Length)];
						break;

		}

	}

	void Update ()
	{

	}


}
