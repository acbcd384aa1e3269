using System;
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	/*
	 The target we are following
	 */
	public Transform target;
	/*
	 The distance in the x-z plane to the target
	 */
	public float distance = 10.0f;
	/*
	 * the height we want the camera to be above the target
	 */
	public float height = 5.0f;
	/// <summary>
	/// Damping values are per-second rates multiplied by deltaTime; 2 * 0.016 closes about 3% of
	/// the height gap per frame.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	// Places the camera follow behind the target
	
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;
		// Only the target's yaw is followed, so pitch and roll of the craft never tilt the camera.
		float wantedRotationAngle = target.eulerAngles.y;

		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0.0f, currentRotationAngle, 0.0f);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Steps back from the target along the damped yaw; e.g. yaw 0 and distance 10 places the
		// camera 10 units toward -z.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
}
