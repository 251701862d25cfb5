/// <summary>
/// Plain data for one vehicle: id, display name, brand, four stats shown as progress bars, and an
/// unlock threshold. The short constructor leaves the stats at zero and the brand null.
/// </summary>
public class Vehicle{


	public int id;

	public string name;
	
	public string brand;

	public float engine;

	public float speed;

	public float brakes;

	public float controls;

	public int minStarsToUnlock;

	public string achievementName;



	public Vehicle (int id, string name, string brand, float engine, float speed, float brakes, float controls){
		this.id = id;
		this.name = name;
		this.brand = brand;
		this.engine = engine;
		this.speed = speed;
		this.brakes = brakes;
		this.controls = controls;
	}

	public Vehicle(int id, string name){
		this.id = id;
		this.name = name;
	}
}
