/*
 * Each Update turns the axes, the Space, R and C keys and the pedal flags into static driving
 * inputs. A set pedal forces forward or reverse to 1 and is cleared once no finger is down.
 * Otherwise a Vertical value of -0.4 gives forward 0 and reverse 0.4.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

	public static float forward;
	public static float reverse;
	public static float roll;
	public static float handBrake;

	public static bool refresh;
	public static bool switchCamera;
	public static bool gasPedal;
	public static bool reversePedal;

	void Update () {
		if (Input.touchCount == 0) {
			gasPedal = false;
			reversePedal = false;
		}

		float vertical = Input.GetAxis ("Vertical");
		forward = gasPedal ? 1 : Mathf.Max (vertical, 0);
		reverse = reversePedal ? 1 : Mathf.Max (-vertical, 0);
		roll = Input.GetAxis ("Horizontal");
		handBrake = Input.GetKey (KeyCode.Space) ? 1 : 0;
		refresh = Input.GetKeyDown (KeyCode.R);
		switchCamera = Input.GetKeyDown (KeyCode.C);
	}
}
