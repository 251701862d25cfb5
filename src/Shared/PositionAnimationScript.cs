/*
 * Pulses the object's scale between its starting scale and that scale plus scaleSize. It runs only
 * while the vehicle is within 100 units of the object's starting position.
 */
using UnityEngine;

public class PositionAnimationScript : MonoBehaviour
{
    public Vector3 scaleSize = new Vector3(0.5f, 0.5f, 0.5f);
    public float scaleSpeed = 0.1f;

    /// <summary>
    /// True while shrinking back toward startScale.
    /// </summary>
    private bool back;
    private Vector3 thisTransformPosition;
    private Vector3 startScale;

    // Use this for initialization
    void Start()
    {
        startScale = this.transform.localScale;
        thisTransformPosition = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Registry.vehicleCurrentPosition is written each frame by GameScript.
        if (Vector3.Distance(Registry.vehicleCurrentPosition, thisTransformPosition) > 100)
        {
            return;
        }

        if (!back)
        {
            // Lerp moves a fixed fraction of the remaining gap each frame, so the target is never
            // reached exactly and the pace depends on frame rate; the 0.05 test on x alone ends
            // each half of the pulse.
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, startScale + scaleSize, scaleSpeed);

            if (Mathf.Abs(this.transform.localScale.x - startScale.x - scaleSize.x) < 0.05f)
            {
                back = true;
            }
        }
        else
        {
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, startScale, scaleSpeed);
            if (Mathf.Abs(this.transform.localScale.x - startScale.x) < 0.05f)
            {
                back = false;
            }
        }
    }
}
