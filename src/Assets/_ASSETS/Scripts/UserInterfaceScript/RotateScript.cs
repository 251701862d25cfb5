/*
 * Turns an object each frame from the shared menu scroll vector while easing its x and z tilt back
 * to the starting pose.
 */
using UnityEngine;

public class RotateScript : MonoBehaviour {

	Vector3 startRotation;
	public float rotationStep = 5;
	public float rotationTime = 0.06f;
	public float rotateBackTime = 0.09f;

	// Use this for initialization
	void Start () {
		startRotation = transform.rotation.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 rot = transform.rotation.eulerAngles;
		// Scroll x turns the yaw, half of scroll y tilts the roll, and rotationStep keeps it
		// turning when idle. At zero scroll with the defaults, yaw gains roughly 5 × 0.91 × 0.06 ≈
		// 0.27 degrees per frame.
		Quaternion q = Quaternion.Euler(new Vector3(rot.x, rot.y - MenuInputManager.scrollerVector.x + rotationStep, rot.z - MenuInputManager.scrollerVector.y/2));
		q = Quaternion.Slerp (q, Quaternion.Euler(new Vector3(startRotation.x, rot.y, startRotation.z)), rotateBackTime);

		transform.rotation = Quaternion.Slerp (transform.rotation, q, rotationTime);
	}
}
