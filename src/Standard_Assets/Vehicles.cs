/*
 * A lazily created singleton over a fixed table of fifteen vehicles, each with an index, name,
 * brand, four ratings, the star total that unlocks it and an achievement name. Lookups work by
 * name, returning the first exact match or null, or by index, returning null when out of range.
 * getUnlockedVehicle reports which unlock threshold a rise in stars has just crossed.
 */
using System;

public class Vehicles {

	private static Vehicles _instance;

	/// <summary>
	/// Unlock thresholds rise strictly in table order from 0 to 196. Because getUnlockedVehicle
	/// relies on Array.Find, that order decides which vehicle is reported when one gain crosses
	/// several thresholds.
	/// </summary>
	private Vehicle[] vehicles = {
		new Vehicle (0, "Hyundai Santa Fe", "Hyundai", 0.3f, 0.3f, 0.3f, 0.3f) { minStarsToUnlock = 0, achievementName = "achievement_hyundai_santa_fe" },
		new Vehicle (1, "Hummer H2", "Hummer", 0.45f, 0.3f, 0.35f, 0.3f) { minStarsToUnlock = 8, achievementName = "achievement_hummer_h2" },
		new Vehicle (2, "Honda CRV", "Honda", 0.35f, 0.4f, 0.4f, 0.4f) { minStarsToUnlock = 16, achievementName = "achievement_honda_crv" },
		new Vehicle (3, "Ford Escape", "Ford", 0.4f, 0.45f, 0.4f, 0.45f) { minStarsToUnlock = 26, achievementName = "achievement_ford_escape" },
		new Vehicle (4, "Nissan Pathfinder", "Nissan", 0.5f, 0.45f, 0.45f, 0.45f) { minStarsToUnlock = 36, achievementName = "achievement_nissan_pathfinder" },
		new Vehicle (5, "Infiniti JX35", "Infiniti", 0.5f, 0.55f, 0.5f, 0.5f) { minStarsToUnlock = 48, achievementName = "achievement_infiniti_jx35" },
		new Vehicle (6, "Jeep Grand Cherokee", "Jeep", 0.6f, 0.55f, 0.5f, 0.55f) { minStarsToUnlock = 60, achievementName = "achievement_jeep_grand_cherokee" },
		new Vehicle (7, "Toyota Land Cruiser", "Toyota", 0.65f, 0.6f, 0.55f, 0.6f) { minStarsToUnlock = 74, achievementName = "achievement_toyota_land_cruiser" },
		new Vehicle (8, "Dodge", "Dodge", 0.7f, 0.65f, 0.6f, 0.6f) { minStarsToUnlock = 88, achievementName = "achievement_dodge" },
		new Vehicle (9, "Ford Excursion", "Ford", 0.75f, 0.65f, 0.65f, 0.65f) { minStarsToUnlock = 104, achievementName = "achievement_ford_excursion" },
		new Vehicle (10, "Nissan Xterra", "Nissan", 0.75f, 0.7f, 0.7f, 0.7f) { minStarsToUnlock = 120, achievementName = "achievement_nissan_xterra" },
		new Vehicle (11, "Range Rover", "Land Rover", 0.8f, 0.75f, 0.75f, 0.75f) { minStarsToUnlock = 138, achievementName = "achievement_range_rover" },
		new Vehicle (12, "BMW X5", "BMW", 0.85f, 0.85f, 0.8f, 0.8f) { minStarsToUnlock = 156, achievementName = "achievement_bmw_x5" },
		new Vehicle (13, "Land Rover", "Land Rover", 0.9f, 0.85f, 0.85f, 0.9f) { minStarsToUnlock = 176, achievementName = "achievement_land_rover" },
		new Vehicle (14, "Porche Cayene", "Porsche", 1f, 1f, 0.95f, 0.95f) { minStarsToUnlock = 196, achievementName = "achievement_porsche_cayenne" },
	};

	public static Vehicles instance{
		get{
			if(_instance == null){
				_instance = new Vehicles();
			}

			return _instance;
		}
	}

	public string[] getVehicleNames(){
		// Names come back in table order, which is the order the host uses to build cars, carousel
		// slides and level sets.
		return Array.ConvertAll (vehicles, v => v.name);
	}

	public Vehicle getByName(string name){
		return Array.Find (vehicles, v => v.name == name);
	}

	public Vehicle getByIndex(int i){
		return i >= 0 && i < vehicles.Length ? vehicles [i] : null;
	}

	/// <summary>
	/// The old total must be strictly below the threshold and the new total at or above it. For
	/// example, going from 0 to 8 returns the Hummer H2 at 8. Going from 10 to 30 crosses both 16
	/// and 26, but only the first match, the Honda CRV, is returned. An unchanged total returns
	/// null.
	/// </summary>
	public Vehicle getUnlockedVehicle(int oldTotal, int newTotal){
		return Array.Find (vehicles, v => oldTotal < v.minStarsToUnlock && v.minStarsToUnlock <= newTotal);
	}
}
