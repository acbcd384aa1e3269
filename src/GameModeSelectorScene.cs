/*
 * Menu buttons that load scene index 6 for free mode, scene index 4 for challenge mode, or the
 * previous build index.
 */
using UnityEngine;

public class GameModeSelectorScene : MonoBehaviour
{
	public GameObject LoadingPanel;

	void Start ()
	{
		LoadingPanel.SetActive (false);
	}

	public void FreeMode ()
	{
		Application.LoadLevel (6);
		LoadingPanel.SetActive (true);
	}

	public void ChallangeMode ()
	{
		Application.LoadLevel (4);
		LoadingPanel.SetActive (true);
	}

	public void BackToPrevious ()
	{
		Application.LoadLevel (Application.loadedLevel - 1);
	}
}
