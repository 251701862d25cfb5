/*
 * Registers itself with GameManager on Start; a Player-layer entry reports "checkpoint", then the
 * checkpoint deactivates so it fires only once.
 */
using UnityEngine;

public class CheckpointScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GameManager.instance.registerCheckpoint();
    }

    void OnTriggerEnter(Collider collider)
    {
        if (LayerMask.LayerToName(collider.gameObject.layer) == "Player")
        {
            GameManager.instance.enterPositionEvent("checkpoint");
            this.gameObject.SetActive(false);
        }
    }
}
