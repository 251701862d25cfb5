/*
 * Scales the bar on x to a percent of its Awake-time width; for example, 50 halves it.
 */
using UnityEngine;

public class ProgressBarScript : MonoBehaviour {

	private Vector3 fullScale;

	void Awake () {
		fullScale = transform.localScale;
	}

	public void setProgressStatus(float percent){
		transform.localScale = new Vector3 (fullScale.x * percent / 100, fullScale.y, fullScale.z);
	}
}
