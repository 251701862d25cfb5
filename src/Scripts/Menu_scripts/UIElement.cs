/*
 * Empty virtual hooks that menu elements override to receive clicks, slides and child button
 * names.
 */
using UnityEngine;


public abstract class UIElement : MonoBehaviour {

	public virtual void Click(){

	}
	public virtual void notifyClickOnButton(string clickedGameObjectName){

	}

	public virtual void Slide(Vector2 deltaPosition){
		
	}


}
