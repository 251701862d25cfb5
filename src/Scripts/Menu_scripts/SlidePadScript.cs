/*
 * Turns horizontal swipes into button notifications. Slide adds up the x movement, and Update
 * decays the total and fires once it crosses a width-based threshold, then locks slides for a
 * short time.
 */
using UnityEngine;

public class SlidePadScript : UIElement {
	
	private bool lockMode = false;
	
	
	public GameObject leftButton;
	
	public GameObject rightButton;
	
	public UIElement notifyObject;
	
	
	private float slideTotalDelta = 0;
	
	
	
	
	
	private float minInchesToSlide = 10;
	
	public override void Slide (Vector2 deltaPosition)
	{

		if (lockMode) {
						Invoke ("unlock", 0.2f);

						return;
				}
				

		

		
		slideTotalDelta += deltaPosition.x;
		
		
	}

	void unlock(){
			lockMode = false;
	}
	void Update () {
		
		
		
		slideTotalDelta = Mathf.Lerp (slideTotalDelta, 0, Time.deltaTime);
		
		
		
		// On a screen 1080 pixels wide at 400 dpi, the threshold is 10 × 2.7 = 27. A rightward
		// total past it sends leftButton's name.
		if (slideTotalDelta > minInchesToSlide * (Screen.width / Screen.dpi)) {
			slideTotalDelta = 0;
			lockMode = true;
			notifyObject.notifyClickOnButton (leftButton.name);
			
		} else if (slideTotalDelta < -minInchesToSlide * (Screen.width / Screen.dpi)) {
			slideTotalDelta = 0;
			lockMode = true;
			notifyObject.notifyClickOnButton (rightButton.name);
		}
		
	}
}
