/*
 * Switches the menu between the cars, levels, free mode and more apps pages according to button
 * names, and starts levels. openGame sets the current level and raises
 * MenuInputManager.disableEvents. Update then shows the loading page with the level's type and
 * description and schedules the scene load 1.5 seconds later. adShowingDone allows at most one
 * interstitial per Start, and the static adsInitDone makes ad setup run once per process.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MenuPageManager : UIElement {

	public GameObject carsPage;
	public GameObject levelsPage;
	public GameObject freeModePage;
	public GameObject moreAppsPage;

	public GameObject loadingPage;

	public TextMesh loadingInnerTitle;

	public TextMesh loadingDescription;

	public TextMesh loadingHint1;

	public TextMesh loadingHint2;

	public TextMesh totalStarsText;

	AsyncOperation async;

	private bool adShowingDone;

	/// <summary>
	/// Because this field is static, it keeps its value across scene loads, so AdsController.init
	/// runs only once.
	/// </summary>
	private static bool adsInitDone = false;


	// Use this for initialization
	void Start () {

		if (!adsInitDone) {
			adsInitDone = true;
			AdsController.init();
		}

		totalStarsText.text = PlayerModel.instance.getTotalStars() + " points";

		adShowingDone = false;

		// Invoke runs on scaled time, so a time scale of 0 would stop the delayed scene load in
		// Update from ever firing.
		Time.timeScale = 1;
		loadingPage.SetActive (false);

		// The cars page opens when no vehicle is selected or when the current level is slot 6, the
		// slot shared by free and freestyle modes; in the slot 6 case the ad is also shown here.
		if (Registry.getSelectedVehicle () == string.Empty || GameManager.instance.getCurrentLevel().id == 6) {
			levelsPage.SetActive (false);
			carsPage.SetActive (true);

			if(GameManager.instance.getCurrentLevel().id == 6){
				AdsController.loadAndShowInterstitial();
				adShowingDone = true;

			}
		} else {
			carsPage.SetActive (false);
			openLevelsPage();
		}

	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (MenuInputManager.disableEvents) {

			// This branch runs every frame while events are disabled, and the activeSelf check
			// makes sure the Invoke is scheduled only once.
			if(!loadingPage.activeSelf){
				loadingPage.SetActive(true);
				Invoke("lateOpenScene", 1.5f);

			}

			loadingInnerTitle.text = GameManager.instance.getCurrentLevel().gameType.ToUpper();
			loadingDescription.text = GameManager.instance.getCurrentLevel().description;

			return;
		
			
			
		}
	}
	
	public override void notifyClickOnButton(string buttonName){
		
		if (buttonName == "NextToLevels") {
			
			SoundEffects.instance.playSound (SoundEffects.instance.buttonClick);
			
			
			carsPage.SetActive (false);
			openLevelsPage();
			
			
		} else if (buttonName == "FreeModeStart") {
			
			SoundEffects.instance.playSound (SoundEffects.instance.buttonClick);
			carsPage.SetActive (false);
			openFreeModePage();
			
		} else if (buttonName == "FreestyleModeStart") {
			
			SoundEffects.instance.playSound (SoundEffects.instance.buttonClick);

			NativeController.trackEvent ("Freestyle Mode "  +Registry.getSelectedVehicle());

			// Slot 6 is shared by free and freestyle modes, so its scene is overwritten before
			// each start.
			Levels.instance.getByIndex(6).scene = "freestyle";
			openGame (6);
			
			
		} else if (buttonName == "MoreAppsButton") {
			
			SoundEffects.instance.playSound (SoundEffects.instance.buttonClick);
			
			carsPage.SetActive (false);
			openMoreAppsPage();
			
		} else if (buttonName == "BackToCars") {
			
			SoundEffects.instance.playSound (SoundEffects.instance.buttonClick);
			
			closeLevelsPage();
			closeFreeModePage();
			closeMoreAppsPage();
			
			carsPage.SetActive (true);
			
		}
		
		
		
	}


	private void openLevelsPage (){

		if(!adShowingDone){
			AdsController.loadAndShowInterstitial();
			adShowingDone = true;
			
		}

		levelsPage.SetActive (true);
	}

	private void openFreeModePage (){

		if(!adShowingDone){
			AdsController.loadAndShowInterstitial();
			adShowingDone = true;
			
		}

		freeModePage.SetActive (true);
	}


	private void openMoreAppsPage (){
		
		
		moreAppsPage.SetActive (true);
	}

	private void closeLevelsPage(){
		levelsPage.SetActive (false);
	}

	private void closeFreeModePage(){
		freeModePage.SetActive (false);
	}

	private void closeMoreAppsPage(){
		moreAppsPage.SetActive (false);
	}

	public static void openGame(int level){
		MenuInputManager.disableEvents = true;

		GameManager.instance.setCurrentLevel (level);

	}


	private void lateOpenScene(){

		if(GameManager.instance.getCurrentLevel() == null){
			SceneManager.LoadSceneAsync("forest");
			return ;

		}
		SceneManager.LoadSceneAsync(GameManager.instance.getCurrentLevel().scene);
	}
}
