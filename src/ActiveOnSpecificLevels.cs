/*
 * Deactivates its GameObject at start unless the saved "level" preference equals one of the
 * numbers in SpecificLevels.
 */
using UnityEngine;

public class ActiveOnSpecificLevels : MonoBehaviour
{
	public int[] SpecificLevels;
	bool IsActive;
	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < SpecificLevels.Length; i++) {
			if (PlayerPrefs.GetInt ("level") == SpecificLevels [i]) {
				IsActive = true;
			}
		}
		if (!IsActive) {
				gameObject.SetActive (false);
		}
	}

}
