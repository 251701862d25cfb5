/*
 * Mirrors the game's checkpoint text, flashing it red on each change and restoring the original
 * colour after 30 unchanged frames.
 */
using UnityEngine;

public class CheckpointsInfoScript : MonoBehaviour {

	Color initialColor;
	TextMesh textMesh;
	int frameCounter = 0;

	// Use this for initialization
	void Start () {
		textMesh = GetComponent<TextMesh>();
		initialColor = textMesh.color;
	}
	
	// Update is called once per frame
	void Update () {
		if (textMesh.text != GameManager.instance.checkPointInfo){
			textMesh.text = GameManager.instance.checkPointInfo;
			textMesh.color = Color.red;
			frameCounter = 0;
		}
		else{
			frameCounter++;
			// The counter resets to 0 on each change, so the colour returns on the 30th frame
			// after it.
			if (frameCounter % 30 == 0){
				textMesh.color = initialColor;
			}
		}
	
	}
}
