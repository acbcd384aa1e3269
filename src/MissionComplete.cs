using UnityEngine;

public class MissionComplete : MonoBehaviour {

	public bool MissionCompleteCheck;
	public bool isCamPos;
	public Camera Maincamera;
	public Transform CamPos1;
	public ParticleSystem MissionParticles;
	bool particlesSpawned;

	// Use this for initialization
	void Start () {
		// Resets the shared ring count so rings from an earlier run don't count toward this
		// mission.
		HurdleCont.RingsPassed = 0;
		Maincamera = Camera.main;
		MissionCompleteCheck = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!MissionCompleteCheck && !Maincamera.GetComponent<SmoothFollow>().enabled )
		{
		}

		if(MissionCompleteCheck)
		{
			// The particles are spawned once, on the first frame after the win.
			if(!particlesSpawned)
			{
				particlesSpawned = true;
				Instantiate(MissionParticles, GameObject.Find("Boat").transform.position, MissionParticles.transform.rotation);
			}
			Maincamera.GetComponent<SmoothFollow>().enabled = false;

			Maincamera.transform.position = Vector3.Lerp(Maincamera.transform.position, CamPos1.transform.position,Time.deltaTime * 1f);
			Maincamera.transform.rotation = Quaternion.Lerp(Maincamera.transform.rotation, CamPos1.transform.rotation, Time.deltaTime * 2f);
			

			// Slows the boat by 2 units per second; from the speed of 8 set on a win, it stops
			// after about 4 seconds.
			GameObject.Find("Boat").GetComponent<JetSkiControls>().speed -= 2f * Time.deltaTime; 

			// Clamping to zero and clearing the flag ends the pan once the boat stops.
			if(GameObject.Find("Boat").GetComponent<JetSkiControls>().speed <= 0)
			{
				GameObject.Find("Boat").GetComponent<JetSkiControls>().speed = 0f;
				MissionCompleteCheck = false;

			}
			
		}


	}
	void OnTriggerEnter(Collider Other)
	{
		// The player's collider sits two levels below its root; a collider without a grandparent
		// is not the player.
		if(Other.transform.parent && Other.transform.parent.parent && Other.transform.parent.parent.tag == "Player" && !MissionCompleteCheck)
		{


			// Only a win raises progress, and replaying an earlier level never lowers the stored count.
			if(HurdleCont.RingsPassed >= MenuManager.CurrentRings && PlayerPrefs.GetInt("LevelsCompleted") <=  MenuManager.CurrentLevel)
			{
				PlayerPrefs.SetInt("LevelsCompleted",MenuManager.CurrentLevel + 1);
			}

			// Win needs at least the level's ring count passed; otherwise the mission ends as game
			// over.
			if(HurdleCont.RingsPassed >= MenuManager.CurrentRings )
			{
				MissionCompleteCheck= true;
				GameObject.Find("Boat").GetComponent<JetSkiControls>().MissionAccomplished = true;
				
				Other.transform.parent.parent.GetComponent<JetSkiControls>().speed = 8f;
			}
			else
			{
				GameObject.Find("Boat").GetComponent<JetSkiControls>().GameOver = true;
			}


		}
	}
}
