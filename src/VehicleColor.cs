/*
 * Puts one texture from VehicleTextures on both vehicle materials and lights only the Glow object
 * with the same index.
 */
using UnityEngine;

public class VehicleColor : MonoBehaviour {

    public Material[] VehicleMaterial;
    public Texture[] VehicleTextures;
    public GameObject[] Glow;
	// Use this for initialization
	void Start () {
        VehicleMaterial[0].mainTexture = VehicleTextures[0];
        VehicleMaterial[1].mainTexture = VehicleTextures[0];
        for (int i= 0; i < Glow.Length; i++)
        {
            Glow[i].SetActive(false);
        }
        Glow[0].SetActive(true);
    }
    /// <summary>
    /// ColorIndex must be valid in both VehicleTextures and Glow; every glow is turned off first,
    /// so exactly one stays lit.
    /// </summary>
    public void SetVehicleColor(int ColorIndex)
    {
        VehicleMaterial[0].mainTexture = VehicleTextures[ColorIndex];
        VehicleMaterial[1].mainTexture = VehicleTextures[ColorIndex];
        for (int i = 0; i < Glow.Length; i++)
        {
            Glow[i].SetActive(false);
        }
        Glow[ColorIndex].SetActive(true);
    }
}
