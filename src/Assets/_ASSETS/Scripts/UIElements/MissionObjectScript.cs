/*
 * Drives one mission tile. setupForMenu loads the level whose number is the object's name, then
 * shows either its title and game-type icon or a locked look, plus the stars earned. startMission
 * is reached through Click here or on the background child. It opens the level only if it is the
 * first, if the previous level has a star for the selected vehicle, or if everything is unlocked.
 */
using UnityEngine;
using System;

public class MissionObjectScript : UIElement {
	
	public GameObject[] stars;

	public GameObject raceIcon;
	public GameObject offroadIcon;
	public GameObject checkpointsIcon;
	public GameObject jumpIcon;
	public GameObject lockIcon;
	
	public TextMesh iconTitle;

	Level levelModel;
	bool alwaysOpen = true;

	public void startMission(){

		int id = levelModel.id;


		// Unlock rule: level 0 is always open. Level 3, for example, opens only once level 2 has
		// at least one star; otherwise the fail sound plays.
		if (id == 0 || PlayerModel.instance.getLevelStars(Registry.getSelectedVehicle(), id <= 0 ? 0 : id - 1) >= 1 || GameSettings.unlockAll){

			SoundEffects.instance.playSound(SoundEffects.instance.buttonClick2);
			MenuPageManager.openGame(id);
		}
		else{
			SoundEffects.instance.playSound(SoundEffects.instance.buttonClickFail);
		}
	}

	// for mission menu
	public void setupForMenu(){
		try{
			int index;
			// A non-numeric name leaves index at 0, so the tile shows the first level. Any
			// exception below is swallowed, and setup stops silently at that point.
			int.TryParse(gameObject.name, out index);
			levelModel = Levels.instance.getByIndex(index);
			
			if (index == 0 || PlayerModel.instance.getLevelStars(Registry.getSelectedVehicle(), index <= 0 ?  0 : index - 1) >= 1 || GameSettings.unlockAll)
			{
				iconTitle.text = levelModel.name;
				
				raceIcon.SetActive(levelModel.gameType == "racing");
				offroadIcon.SetActive(levelModel.gameType == "offroad");
				checkpointsIcon.SetActive(levelModel.gameType == "checkpoints");
				jumpIcon.SetActive(levelModel.gameType == "jump");
				lockIcon.SetActive(false);
			}
			else
			{
				iconTitle.text = "Locked";
				raceIcon.SetActive(false);
				offroadIcon.SetActive(false);
				checkpointsIcon.SetActive(false);
				jumpIcon.SetActive(false);
				lockIcon.SetActive(true);
			}
			// Stars use the selected-or-saved vehicle and the level's id. With 2 stars, stars[0]
			// and stars[1] show and stars[2] hides. The array needs at least three entries.
			int levelStars = PlayerModel.instance.getLevelStars(Registry.getSelectedOrSavedVehicle(), levelModel.id);
			for (int i = 0; i < 3; i++){
				stars[i].SetActive(i < levelStars);
			}
			
		}
		catch (Exception){}
	}

	public override void Click(){
		
		MissionObjectScript objectScript = GetComponentInParent<MissionObjectScript>();
		objectScript.startMission();
	}
}
