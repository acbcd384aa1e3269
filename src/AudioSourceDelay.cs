/*
 * Starts the attached AudioSource playing after delayTime seconds when the object starts.
 */
using UnityEngine;

public class AudioSourceDelay : MonoBehaviour
{

    public float delayTime;

    // Use this for initialization
    void Start()
    {

        GetComponent<AudioSource>().PlayDelayed(delayTime);
    }

}
