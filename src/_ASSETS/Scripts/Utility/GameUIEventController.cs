/*
 * Lets UI events press gas or reverse by setting InputManager's static pedal flags to true,
 * logging each press.
 */
using UnityEngine;

public class GameUIEventController : MonoBehaviour {

	public GameUIEventController(){
	}

	public void gasPedal(){
		Debug.Log("gas");
		InputManager.gasPedal = true;
	}
	public void reversePedal(){
		Debug.Log("reverse");
		InputManager.reversePedal = true;
	}
	
}
