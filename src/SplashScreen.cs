/*
 * Starts loading the next scene in build order in the background as soon as this scene starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour {

    public Slider loadingSlider;
    public Slider loadingSlider2;
    AsyncOperation loading;
    // Use this for initialization
    void Start () {
        StartCoroutine("LoadNextLevel");
    }
    IEnumerator LoadNextLevel()
    {                                                                       
        // Application.loadedLevel is the current build index, so a scene at index 0 loads index 1,
        // which becomes active when loading finishes.
        loading = SceneManager.LoadSceneAsync(Application.loadedLevel + 1);
        yield return new WaitForSeconds(0.025f);
    }
}
