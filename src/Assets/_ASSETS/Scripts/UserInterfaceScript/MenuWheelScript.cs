/*
 * Spins a menu wheel around z at a speed that is re-randomized every 170 frames.
 */
using UnityEngine;

public class MenuWheelScript : MonoBehaviour {

	Vector3 startRotation;
	float rotationStep = 10;
	float rotationSpeed = 0.65f;
	float randRotationSpeed;
	int frameCounter = 0;

	// Use this for initialization
	void Start () {
		startRotation = transform.rotation.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		// Frame 0 passes this test, so a speed between 0.35 and 0.95 is set before the first
		// Slerp.
		if (frameCounter % 170 == 0){
			randRotationSpeed = Random.Range(rotationSpeed - 0.3f, rotationSpeed + 0.3f);
		}
		frameCounter++;
		Vector3 rot = transform.rotation.eulerAngles;
		Quaternion q = Quaternion.Euler(new Vector3(rot.x, rot.y, rot.z - rotationStep));
		
		// The target is 10 degrees past the current angle each frame, so the wheel turns about 10
		// × speed degrees per frame, roughly 6.5 at 0.65.
		transform.rotation = Quaternion.Slerp (transform.rotation, q, randRotationSpeed);
	}
}
