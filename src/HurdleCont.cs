using UnityEngine;

public class HurdleCont : MonoBehaviour {

	public static int RingsPassed;
	public ParticleSystem RingParticles;
	
	bool CheckRings;
	// Use this for initialization
	void Start () {
		CheckRings=true;
		GetComponent<Animation>().Play("RingRise");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider Other){
		if(Other.transform.root.GetChild(0).tag =="Player"){
			if(CheckRings){
				// Cleared before counting so repeat trigger contacts during the same pass add to
				// RingsPassed only once.
				CheckRings=false;
				RingsPassed++;
				Instantiate(RingParticles,transform.position,transform.rotation);
				GetComponent<Animation>().Play("CircleAnimation");
				// The controller is found two parents above the collider; count below InsPos.Count
				// means rings remain, so the next one is placed.
				if(Other.transform.parent.parent.GetComponent<JetSkiControls>().count < Other.transform.parent.parent.GetComponent<JetSkiControls>().InsPos.Count){
					Other.transform.parent.parent.GetComponent<JetSkiControls>().RingInstantiation();
				}
			}
			// Called on every player contact, even repeats, so removal can be scheduled more than
			// once.
			Invoke("DestroyingFunc",0.5f);
		}
	}


	void DestroyingFunc(){
		Destroy(gameObject);
		Destroy(GameObject.FindWithTag("RingParticles"));
		Invoke("DestroyingParticleFunc",1.0f);
	}

	void DestroyingParticleFunc(){
	}
}
