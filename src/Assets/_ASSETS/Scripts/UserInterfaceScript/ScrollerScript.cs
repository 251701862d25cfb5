/*
 * Moves a menu scroller by the shared scroll vector each frame. The flags switch each axis off,
 * and the height is clamped to the limits.
 */
using UnityEngine;

public class ScrollerScript : MonoBehaviour {

	public bool isHorizontal;
	public float followSpeed = 0.09f;
	public float yMinLimit = 3;
	public float yMaxLimit = 13.5f;
	public bool isVertical = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float x = MenuInputManager.scrollerVector.x;
		float y = MenuInputManager.scrollerVector.y;
		if (!isHorizontal){
			x = 0;
		}
		if (!isVertical){
			y = 0;
		}

		// Lerp covers only Time.deltaTime × followSpeed of the scroll vector per frame, for
		// example 0.016 × 0.09 ≈ 0.0014 of it. X has no clamp.
		transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x + x , transform.position.y + y , transform.position.z), Time.deltaTime * followSpeed);



		if (transform.position.y > yMaxLimit){
			transform.position = new Vector3(transform.position.x, yMaxLimit, transform.position.z);
		}
		if (transform.position.y < yMinLimit){
			transform.position = new Vector3(transform.position.x, yMinLimit, transform.position.z);
		}
	}
}
