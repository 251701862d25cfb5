/*
 * Calls the game's death action with a crash message when anything on the Player layer enters this
 * trigger.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class WaterScript : MonoBehaviour {

	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.layer == LayerMask.NameToLayer("Player")){
			GameManager.instance.doDeathAction("CRASH...");
		}
	}
}
