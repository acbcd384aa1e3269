/*
 * Gives this object's Renderer the car body material chosen by the saved "CarDesign" integer.
 * Values 1 to 8 load the matching asset from Resources/CarMaterials. Any other value falls back to
 * design 1, including 0, which PlayerPrefs.GetInt returns when the key is absent. Start applies it
 * once. Update repeats it every frame while the scene at build index 0 is loaded, so a design
 * changed there shows at once.
 */
using UnityEngine;

public class ChangeVehicleMaterial : MonoBehaviour {
	Material CarMaterial;

	void Start (){
		// For example, a stored 5 loads "car_body 5", while an unset key or a stored 9 reaches
		// default.
		switch (PlayerPrefs.GetInt ("CarDesign")) {

			case 1:
				CarMaterial = Resources.Load ("CarMaterials/car_body 1") as Material;
				break;
			case 2:
				CarMaterial = Resources.Load ("CarMaterials/car_body 2") as Material;
				break;
			case 3:
				CarMaterial = Resources.Load ("CarMaterials/car_body 3") as Material;
				break;
			case 4:
				CarMaterial = Resources.Load ("CarMaterials/car_body 4") as Material;
				break;
			case 5:
				CarMaterial = Resources.Load ("CarMaterials/car_body 5") as Material;
				break;

			case 6:
				CarMaterial = Resources.Load ("CarMaterials/car_body 6") as Material;
				break;

			case 7:
				CarMaterial = Resources.Load ("CarMaterials/car_body 7") as Material;
				break;

			case 8:
				CarMaterial = Resources.Load ("CarMaterials/car_body 8") as Material;
				break;

			default:
				CarMaterial = Resources.Load ("CarMaterials/car_body 1") as Material;
				break;
		}
		// Needs a Renderer on the same GameObject.
		GetComponent<Renderer> ().material = CarMaterial;
	}
				
	void Update (){
		// Application.loadedLevel is the build index of the current scene, so this refresh runs
		// only in the first scene.
		if (Application.loadedLevel == 0) {

			switch (PlayerPrefs.GetInt ("CarDesign")) {

			case 1:
				CarMaterial = Resources.Load ("CarMaterials/car_body 1") as Material;
				break;
			case 2:
				CarMaterial = Resources.Load ("CarMaterials/car_body 2") as Material;
				break;
			case 3:
				CarMaterial = Resources.Load ("CarMaterials/car_body 3") as Material;
				break;
			case 4:
				CarMaterial = Resources.Load ("CarMaterials/car_body 4") as Material;
				break;
			case 5:
				CarMaterial = Resources.Load ("CarMaterials/car_body 5") as Material;
				break;

			case 6:
				CarMaterial = Resources.Load ("CarMaterials/car_body 6") as Material;
				break;

			case 7:
				CarMaterial = Resources.Load ("CarMaterials/car_body 7") as Material;
				break;

			case 8:
				CarMaterial = Resources.Load ("CarMaterials/car_body 8") as Material;
				break;

			default:
				CarMaterial = Resources.Load ("CarMaterials/car_body 1") as Material;
				break;
			}
			GetComponent<Renderer> ().material = CarMaterial;
		}
	}
}
