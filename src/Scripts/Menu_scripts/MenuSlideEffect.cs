/*
 * Shows or hides its own object by switching its active flag.
 */
using UnityEngine;

public class MenuSlideEffect : MonoBehaviour {

	public void show(){
		gameObject.SetActive (true);
	}

	public void hide(){
		gameObject.SetActive (false);
	}
}
