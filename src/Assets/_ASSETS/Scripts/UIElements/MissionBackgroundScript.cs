/*
 * Makes a mission tile pulse and passes its clicks to the parent mission object. Start records the
 * starting scale and colour and jitters the step size. Each Update then either shrinks the tile in
 * x and z and darkens it, or grows and brightens it. The direction flips at the edges of a narrow
 * band around the starting width.
 */
using UnityEngine;

public class MissionBackgroundScript : UIElement {

	MeshRenderer iconMeshRenderer;
	Transform iconTransform;
	Color startColor;
	Vector3 startScale;

	float range = 0.001f;
	float changeValue = 0.00001f;
	int colorChangeParam = 30;

	bool toDown = true;

	// Use this for initialization
	void Start () {
		StartForAnimation();
		
	}
	
	// Update is called once per frame
	void Update () {
		UpdateForAnimation();
		
	}

	/// <summary>
	/// Hands off to the nearest MissionObjectScript on this object or a parent, which decides
	/// whether the level is open.
	/// </summary>
	public override void Click(){

		MissionObjectScript objectScript = GetComponentInParent<MissionObjectScript>();
		objectScript.startMission();
	}

	void StartForAnimation(){
		startScale = transform.localScale;
		iconMeshRenderer = GetComponent<MeshRenderer>();
		iconTransform = GetComponent<Transform>();
		startColor = iconMeshRenderer.material.color;
		// Jitters the step by up to 10% so tiles fall out of step with each other. The default
		// 0.00001 becomes a value between 0.000009 and 0.000011.
		changeValue = Random.Range(changeValue - changeValue * 0.1f, changeValue + changeValue * 0.1f);
	}

	void UpdateForAnimation(){
		if (toDown){
			// Y scale is forced to 1 on every frame. Each colour channel then drops by step times
			// 30, about 0.0003 per frame, and the new Color has alpha 1.
			iconTransform.localScale = new Vector3(iconTransform.localScale.x - changeValue, 1, iconTransform.localScale.z - changeValue);

			iconMeshRenderer.material.color = new Color(iconMeshRenderer.material.color.r - changeValue * colorChangeParam , iconMeshRenderer.material.color.g - changeValue * colorChangeParam,  iconMeshRenderer.material.color.b - changeValue * colorChangeParam);
			// Turns back once the width falls 0.001 below its start, which takes about 100 frames
			// at the default step, or if the width goes negative.
			if (iconTransform.localScale.x < startScale.x - range || iconTransform.localScale.x < 0){
				toDown = false;
			}
		}
		else{
			iconTransform.localScale = new Vector3(iconTransform.localScale.x + changeValue, 1, iconTransform.localScale.z + changeValue);
			iconMeshRenderer.material.color = new Color(iconMeshRenderer.material.color.r + changeValue * colorChangeParam , iconMeshRenderer.material.color.g + changeValue * colorChangeParam , iconMeshRenderer.material.color.b + changeValue * colorChangeParam);
			if (iconTransform.localScale.x > startScale.x + range){
				toDown = true;
			}
		}
	}
}
