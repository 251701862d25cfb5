/*
 * Shows one of four speedometer objects, chosen by the selected vehicle's name when the scene
 * starts.
 */
using UnityEngine;

public class SpeedometerScript : MonoBehaviour {

	public GameObject speedometer1;
	public GameObject speedometer2;
	public GameObject speedometer3;
	public GameObject speedometer4;
		
	// Use this for initialization
	void Start () {
	
		// Several names share each gauge, and names must match exactly. Any name not listed,
		// including one in a different case, gets speedometer4. This only switches one gauge on;
		// the other three keep whatever active state the scene gave them.
		switch (Registry.getSelectedVehicle()) {
			
		case "Hyundai Santa Fe":
			speedometer3.SetActive(true);
		break;
		case "Hummer H2":
			speedometer4.SetActive(true);
		break;
		case "Honda CRV":
			speedometer1.SetActive(true);
		break;
		case "Ford Escape":
			speedometer2.SetActive(true);
		break;
		case "Nissan Pathfinder":
			speedometer4.SetActive(true);
		break;
		case "Infiniti JX35":
			speedometer3.SetActive(true);
		break;
		case "Jeep Grand Cherokee":
			speedometer1.SetActive(true);
		break;
		case "Toyota Land Cruiser":
			speedometer2.SetActive(true);
			break;
		case "Dodge":
			speedometer3.SetActive(true);
		break;
		case "Ford Excursion":
			speedometer1.SetActive(true);
		break;
		case "Nissan Xterra":
			speedometer4.SetActive(true);
		break;
		case "Range Rover":
			speedometer1.SetActive(true);
		break;
		case "BMW X5":
			speedometer2.SetActive(true);
		break;
		case "Land Rover":
			speedometer3.SetActive(true);
		break;
		case "Porche Cayene":
			speedometer1.SetActive(true);
		break;
		default:
			speedometer4.SetActive(true);
		break;
		}
	}

}
