/*
 * Pins an object's x to plus or minus half the screen's aspect ratio, optionally recomputed every
 * second after the first.
 */
using UnityEngine;

public class GameUIAnchor : MonoBehaviour {

	float ratio = 1;
	public bool right;
	public bool left;
	public bool refresh;

	// Use this for initialization
	void Start () {
		doRefresh();
		if (refresh){
			InvokeRepeating("doRefresh", 1, 1);
		}
 	}

	void doRefresh(){

		ratio = (float) Screen.width / Screen.height;

		if (right){
			// At 1920×1080 the ratio is about 1.78, so x becomes about 0.89. If both flags are
			// set, left wins because it runs last.
			transform.position = new Vector3(ratio / 2.0f, transform.position.y, transform.position.z);
		}
		if (left){
			transform.position = new Vector3(-ratio / 2.0f, transform.position.y, transform.position.z);
		}
	}

}
