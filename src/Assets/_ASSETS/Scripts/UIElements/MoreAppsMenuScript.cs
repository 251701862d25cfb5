/*
 * Maps the names of clicked buttons in the more-apps menu to native calls that open the matching
 * app. Each listed name makes exactly one call, and any other name is ignored.
 */
using UnityEngine;

public class MoreAppsMenuScript : UIElement {
	/// <summary>
	/// The button name must match a case exactly, since a string switch compares case-sensitively.
	/// </summary>
	public override void notifyClickOnButton (string buttonName){
		switch (buttonName) {
				
		case "MoreAppsMenu_MissionSniper":
			NativeFunctions.openMissionSniperApp();
			break;
		case "MoreAppsMenu_GunCamera3D":
			NativeFunctions.openGunCamera3DApp();
			break;
		case "MoreAppsMenu_Offroad":
			NativeFunctions.openOffroadApp();
			break;
		case "MoreAppsMenu_SniperCamera3D":
			NativeFunctions.openSniperCamera3DApp();
			break;
		case "MoreAppsMenu_Moto":
			NativeFunctions.openMotoApp();
			break;
		case "MoreAppsMenu_Flight":
			NativeFunctions.openPlanePilotApp();
			break;
		case "MoreAppsMenu_CitySniper":
			NativeFunctions.openCitySniperApp();
			break;
		case "MoreAppsMenu_Hunt":
			NativeFunctions.openHuntApp();
			break;
		case "MoreAppsMenu_Tank":
			NativeFunctions.openTankApp();
			break;
		case "MoreAppsMenu_Truck":
			NativeFunctions.openTruckApp();
			break;
		} 
	}
}
