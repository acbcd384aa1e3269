/*
 * Spawns rockets at one fire point and bullets at another, pushing each bullet forward with a
 * physics force.
 */
using UnityEngine;

public class rocketLauncher : MonoBehaviour {

	public GameObject heliFirePosition;
	public GameObject rocket;
	public GameObject bullet;
	public GameObject BulletPos;

	// Use this for initialization
	void Start () 
	{
	
	}

	public void Missile_shot()
	{
		Instantiate(rocket ,heliFirePosition.transform.position,heliFirePosition.transform.rotation);
	}

	public void Bullet_shots()
	{
		
		GameObject FiredBullet = Instantiate(bullet,BulletPos.transform.position,BulletPos.transform.rotation);
		// The push follows heliFirePosition's facing, not BulletPos's, and the bullet prefab must
		// carry a Rigidbody.
		FiredBullet.GetComponent<Rigidbody>().AddForce(heliFirePosition.transform.forward * 5000);
		
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
