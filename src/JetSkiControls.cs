using UnityEngine;
using System.Collections.Generic;

public class JetSkiControls : MonoBehaviour
{

	public float speed;
	public GameObject Ring;
	/// <summary>
	/// Ring positions in mission order; each ring is placed with the position and rotation of its
	/// entry.
	/// </summary>
	public List<Transform> InsPos;
	public int count;
	public bool MissionAccomplished;
	public bool GameOver;

	// Use this for initialization
	void Start ()
	{
		RingInstantiation ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (GameOver) {
			return;
		}
		transform.position += transform.forward * speed * Time.deltaTime;
		// Steering stops once the mission is accomplished; TiltCont 1 steers by tilting the device.
		// Full lock turns 60 degrees a second.
		if (!MissionAccomplished) {
			float steer = PlayerPrefs.GetInt ("TiltCont") == 1 ? Input.acceleration.x : Input.GetAxis ("Horizontal");
			transform.Rotate (0, steer * 60f * Time.deltaTime, 0);
		}
	}

	/// <summary>
	/// Places the next ring at InsPos[count] and counts it.
	/// </summary>
	public void RingInstantiation ()
	{
		Instantiate (Ring, InsPos [count].position, InsPos [count].rotation);
		count++;
	}
}
