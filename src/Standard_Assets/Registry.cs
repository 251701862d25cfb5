/*
 * Stores player progress and settings in PlayerPrefs and keeps session state in static fields.
 * PlayerModel is a lazily created singleton; on a fresh install, its first construction writes
 * default sensitivity, control and speed settings. Registry holds the selected vehicle in memory
 * and copies each change to PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerModel {

	private static PlayerModel _instance;

	private PlayerModel(){

		// The flag reads 0 until it is set, so the defaults are written only on the first run.
		if(PlayerPrefs.GetInt("player_first_run") == 0){
			PlayerPrefs.SetInt("player_first_run", 1);


			setSensetivity("Fast");

			GameSettings.setControlType(GameSettings.controlType.LRButtons);
			GameSettings.setSpeedUnits(GameSettings.speedUnits.KMH);

			NativeController.trackEvent("Install");

		}else{
		}
	}

	public static PlayerModel instance{
		get{
			if(_instance == null){
				_instance = new PlayerModel();
			}

			return _instance;
		}
	}




	public string getSensetivity(){

		return PlayerPrefs.GetString ("sensetivity"); 

	}

	public void setSensetivity(string type){
		
		PlayerPrefs.SetString("sensetivity",type);
	}

	public int getLevelStars(string levelGroupName, int level_id){
		// Keys combine the group and the level id, so group "truck" and level 3 read
		// level_stars_truck_3; an unplayed level returns 0.
		return  PlayerPrefs.GetInt("level_stars_"+levelGroupName+"_"+level_id, 0);
	}

	public void setLevelStars(string levelGroupName, int level_id, int starCount){
		PlayerPrefs.SetInt("level_stars_"+levelGroupName+"_"+level_id, starCount);
	}

	public int getTotalStars(){
		
		return  PlayerPrefs.GetInt("total_stars",0);
	}
	
	public void setTotalStars(int starCount){
		PlayerPrefs.SetInt("total_stars", starCount);
	}

}

public static class Registry {

	private static string selectedVehicle = string.Empty;

	private static Dictionary<string, int> ints = new Dictionary<string, int>();

	private static Dictionary<string, float> floats = new Dictionary<string, float>();

	public static Vector3 vehicleCurrentPosition;

	public static Quaternion cameraRotation;

	public static string getSelectedVehicle(){
		return selectedVehicle;
	}

	public static void setSelectedVehicle(string name){
		selectedVehicle = name;
		PlayerPrefs.SetString("selected_vehicle", name);
	}

	public static string getSelectedOrSavedVehicle(){
		// The saved name is read only while nothing is selected in memory; if nothing was saved,
		// PlayerPrefs returns an empty string.
		if (selectedVehicle == string.Empty) {
			selectedVehicle = PlayerPrefs.GetString("selected_vehicle");
		}
		return selectedVehicle;
	}

	public static int getInt(string key){
		int value;
		// A missing key returns 0.
		ints.TryGetValue(key, out value);
		return value;
	}

	public static void setInt(string key, int value){
		ints[key] = value;
	}

	public static void setFloat(string key, float value){
		floats[key] = value;
	}
}
