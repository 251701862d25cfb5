/*
 * Each frame compares the selected vehicle with the one last shown. When it changes, the four
 * progress bars are set to its stats times 100, so a stat of 0.75 shows as 75.
 */
using UnityEngine;

public class ObjectParameterManager : MonoBehaviour {


	public ProgressBarScript engineProgress;
	public ProgressBarScript speedProgress;
	public ProgressBarScript brakesProgress;
	public ProgressBarScript controlsProgress;


	private Vehicle currentVehicle;


	void Update () {
		if (currentVehicle != Vehicles.instance.getByName(Registry.getSelectedVehicle())) {
						currentVehicle = Vehicles.instance.getByName (Registry.getSelectedVehicle ());


						engineProgress.setProgressStatus (currentVehicle.engine * 100);
						speedProgress.setProgressStatus (currentVehicle.speed * 100);
						brakesProgress.setProgressStatus (currentVehicle.brakes * 100);
						controlsProgress.setProgressStatus (currentVehicle.controls * 100);
		}
	}
}
