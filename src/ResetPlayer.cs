/*
 * Shows SaveMeBtn every frame while ResetPoint is assigned. ResetPlayerNow moves Player to
 * ResetPoint and turns it to face LookAt, with its Rigidbody made kinematic during the move.
 */
using UnityEngine;

public class ResetPlayer : MonoBehaviour
{


	public Transform ResetPoint,LookAt;
	public GameObject Player;
	public Rigidbody rb;
	public GameObject SaveMeBtn;
	// Use this for initialization
	void Start ()
	{
		rb = Player.GetComponent<Rigidbody> ();
		SaveMeBtn.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (ResetPoint) {
			SaveMeBtn.SetActive (true);
		}

	}

	public void ResetPlayerNow ()
	{
		rb.isKinematic = true;
		Player.transform.position = ResetPoint.position;
		Player.transform.LookAt(LookAt);
		rb.isKinematic = false;

	}

}
