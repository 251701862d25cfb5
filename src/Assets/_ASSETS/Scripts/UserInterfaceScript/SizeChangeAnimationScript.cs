/*
 * Pulses an object's scale back and forth between its start and start plus scaleSize on every
 * physics step.
 */
using UnityEngine;

public class SizeChangeAnimationScript : MonoBehaviour {

	bool back;
	Vector3 startScale;

	public Vector3 scaleSize = new Vector3(0.5f ,0.5f ,0.5f);
	public float scaleSpeed = 0.1f;

	// Use this for initialization
	void Start () {
		startScale = transform.localScale;
	}
	
	void FixedUpdate () {
		if (!back){
			// Each step closes 10% of the gap by default, so a 0.5 gap falls under the 0.005
			// threshold after 44 steps. Only x is tested.
			transform.localScale = Vector3.Lerp(transform.localScale, startScale + scaleSize, scaleSpeed);
			if (Mathf.Abs(transform.localScale.x - startScale.x - scaleSize.x) < 0.005f){
				back = true;
			}
		}
		else{
			transform.localScale = Vector3.Lerp(transform.localScale, startScale, scaleSpeed);
			if (Mathf.Abs(transform.localScale.x - startScale.x) < 0.005f){
				back = false;
			}
		}
	}
}
