/*
 * Turns on or off the child mission objects of this object by matching each child's numeric name
 * against a level id. In menu mode, each enable calls setupForMenu on the children whose level
 * exists. In game mode, Awake leaves only the child for the current level active.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {


	public bool dontDeactivateTestMode = false;


	private MissionObjectScript[] levels;
		
		public bool isForMenu = true;
	
	void OnEnable () {

		if (isForMenu) {
			setupForMenu ();
				}

		
		
	}

	void Awake(){

		if(isForMenu){
			
		}else{
			setupForGame();
		}




	}


	private void setupForMenu(){
		levels = this.gameObject.GetComponentsInChildren<MissionObjectScript> ();




		
		for (int i = 0; i <levels.Length; i++) {
			
			int level_number;
			
			// A name that is not a number leaves level_number at 0, so that child is treated as
			// level 0.
			int.TryParse(levels[i].gameObject.name, out level_number);


			Level l = Levels.instance.getByIndex(level_number);

		
			if(l!= null){
				levels[i].setupForMenu();
			}
		}



	}

	private void setupForGame(){



		levels = this.gameObject.GetComponentsInChildren<MissionObjectScript> (true);
		
		
		
		
		
		for (int i = 0; i <levels.Length; i++) {
			
			int level_number;
			
			int.TryParse(levels[i].gameObject.name, out level_number);

			if(GameManager.instance.getCurrentLevel().id != level_number){
				if(levels[i].gameObject.activeSelf){
					levels[i].gameObject.SetActive(false);
				}
				
			}else{
				Debug.Log("unlock "+ GameManager.instance. getCurrentLevel().id + " - " + level_number);
				if(!levels[i].gameObject.activeSelf){
					levels[i].gameObject.SetActive(true);
				}
				
			}
			
		}

	}

}
