/*
 * Marks the finish: records a goal position 2.5 units below itself on start and reports "finish"
 * when a collider on the "Player" layer enters its trigger.
 */
using UnityEngine;

public class FinishPositionScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GameManager.instance.goalPosition = this.transform.position + new Vector3(0, -2.5f, 0);
    }

    void OnTriggerEnter(Collider collider)
    {
        if (LayerMask.LayerToName(collider.gameObject.layer) == "Player")
        {
            GameManager.instance.enterPositionEvent("finish");
        }
    }
}
