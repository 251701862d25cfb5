/*
 * Opens store listings for other apps. Each static method passes one fixed market: details URL,
 * naming a single package id, to Application.OpenURL, and the platform decides how to open it. The
 * methods share no state, return nothing, and can be called in any order or more than once.
 */
using UnityEngine;

/// <summary>
/// Static, so callers need no instance, and each method is a single call with nothing checked
/// before or after it.
/// </summary>
public static class NativeFunctions {

	public static void openMissionSniperApp(){ Application.OpenURL("market://details?id=com.talvarel.missionsniper"); }
	public static void openGunCamera3DApp(){ Application.OpenURL("market://details?id=com.talvarel.guncamera3d"); }
	public static void openOffroadApp(){ Application.OpenURL("market://details?id=com.talvarel.offroad"); }
	public static void openSniperCamera3DApp(){ Application.OpenURL("market://details?id=com.talvarel.snipercamera3d"); }
	public static void openMotoApp(){ Application.OpenURL("market://details?id=com.talvarel.moto"); }
	public static void openPlanePilotApp(){ Application.OpenURL("market://details?id=com.talvarel.planepilot"); }
	public static void openCitySniperApp(){ Application.OpenURL("market://details?id=com.talvarel.citysniper"); }
	public static void openHuntApp(){ Application.OpenURL("market://details?id=com.talvarel.hunt"); }
	public static void openTankApp(){ Application.OpenURL("market://details?id=com.talvarel.tank"); }
	public static void openTruckApp(){ Application.OpenURL("market://details?id=com.talvarel.truck"); }
}
