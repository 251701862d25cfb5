/*
 * Passes a click on to notifyObject, using this object's name as the button name.
 */
using UnityEngine;

public class MenuButton : UIElement{



	public UIElement notifyObject;

	public override void Click(){

		notifyObject.notifyClickOnButton (gameObject.name);
	
	}

}
