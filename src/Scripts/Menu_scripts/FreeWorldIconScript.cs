/*
 * Reuses level slot 6 for free driving: the click points that level's scene at this object's name,
 * then starts the game through MenuPageManager.
 */
using UnityEngine;

public class FreeWorldIconScript : UIElement {

	public override void Click ()
	{

		SoundEffects.instance.playSound (SoundEffects.instance.buttonClick2);

		NativeController.trackEvent ("Free Mode "  +Registry.getSelectedVehicle());
		NativeController.trackEvent ("Free World " + this.gameObject.name);

			Levels.instance.getByIndex(6).scene = this.gameObject.name;

			MenuPageManager.openGame (6);
	}

}
