/*
 * Shows the selected vehicle's name each time the object is enabled.
 */
using UnityEngine;

public class SelectedTitleScript : MonoBehaviour {

	void OnEnable() {

		GetComponent<TextMesh>().text = Registry.getSelectedVehicle();

		
	}
}
