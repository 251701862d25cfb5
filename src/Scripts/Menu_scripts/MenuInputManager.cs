/*
 * Turns touch input into UIElement calls by raycasting from the main camera: a touch that ends
 * clicks the element it hits, and a moving touch slides it. The static fields are shared with
 * other menu scripts, and disableEvents stops input handling while a scene is loading.
 */
using UnityEngine;

public class MenuInputManager : MonoBehaviour {

	float resolution;
	
	public static bool disableEvents = false;
	
	public static Vector3 scrollerVector = Vector3.zero;
	
	
	public float sensetivity = 3;


	public float inertionFactor = 5;

	private Ray clickBegunRay;
	
	
	private Vector2 clickBegunPosition;
	// Use this for initialization
	void Start () {
		
		disableEvents = false;
		
	}
	
	// Update is called once per frame
	void Update () {

		// scrollerVector decays toward zero every frame at a rate set by inertionFactor, even
		// while input is disabled.
		scrollerVector = Vector3.Lerp (scrollerVector, Vector3.zero, Time.deltaTime * inertionFactor);

		if (disableEvents) {
			return;
		}


				
				
				

		Ray ray = new Ray ();
				
				
		
				// touch input
				
				if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Ended) {
						ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
						RaycastHit hit;
						if (Physics.Raycast (ray, out hit)) {
								try {
										// The catch means that a hit collider without a UIElement
										// is ignored.
										hit.collider.gameObject.GetComponent<UIElement> ().Click ();			
			
								} catch (System.Exception) {
								}
			
						}
			
				}
						
		
		
		
				if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Moved) {
			
						scrollerVector = Input.GetTouch (0).deltaPosition * sensetivity;
			
						ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
						RaycastHit hit;
						if (Physics.Raycast (ray, out hit)) {
								try {
										hit.collider.gameObject.GetComponent<UIElement> ().Slide (Input.GetTouch (0).deltaPosition);			
			
								} catch (System.Exception) {
								}
			
						}
			
				}
	}
}
