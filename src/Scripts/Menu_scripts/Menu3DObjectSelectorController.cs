/*
 * Runs a carousel of vehicle slides, where each slide is a child MenuSlideEffect named after a
 * vehicle. Start collects the slides in the order Vehicles lists names, indexes brand objects by
 * name, and shows the selected vehicle. Next and Prev wrap around the list, hiding the old slide
 * before showing the new one. Each show saves the selection to Registry, sets the level group, and
 * hides the next button while the player's stars are below the vehicle's threshold.
 */
using UnityEngine;
using System.Collections.Generic;
public class Menu3DObjectSelectorController : UIElement {
	

	public TextMesh title;

	public GameObject nextButton;

	public GameObject lockedImage;

	public GameObject brandContainer;

	private int current3DObjectIndex;

	private Color initialTitleColor;

	private List<GameObject> slideGameObjects = new List<GameObject> ();

	private Dictionary<string, GameObject> brandGameObjects = new Dictionary<string, GameObject>();


	void  Start () {



		initialTitleColor = title.color;

		setupSlides();
		setupBrands ();

		if (Registry.getSelectedOrSavedVehicle () == string.Empty) {
			Registry.setSelectedVehicle (slideGameObjects [0].name);

		}

		// The vehicle id doubles as the slide index, so ids are expected to follow the order in
		// which the slides were collected.
		show (Vehicles.instance.getByName(Registry.getSelectedVehicle()).id);

		Levels.instance.setGroup (Registry.getSelectedVehicle ());




	}





	private void setupSlides(){
	

		MenuSlideEffect[] slides = GetComponentsInChildren<MenuSlideEffect> (true);
		
		Dictionary<string, GameObject> slidesDictionary = new Dictionary<string, GameObject> ();
		
		
		
		for (int i = 0; i < slides.Length; i++) {

			// Add throws on a duplicate key, so each slide name must be unique.
			slidesDictionary.Add (slides[i].name, slides[i].gameObject);
		}
		
		
		foreach (string vehicleName in Vehicles.instance.getVehicleNames()) {

			GameObject slideGameObject;
			if (slidesDictionary.TryGetValue(vehicleName, out slideGameObject)) {

				slideGameObjects.Add(slideGameObject);
				
				
			}
			
		}

	}

	private void setupBrands(){
		Transform[] brands = brandContainer.GetComponentsInChildren<Transform> (true);


		brandGameObjects = new Dictionary<string, GameObject>();

		for (int i = 0; i < brands.Length; i++) {
			
			if(brands [i].name != "Icon" && brands [i].name != "Text"){
				brandGameObjects.Add(brands [i].name, brands [i].gameObject);
			}

		}

	}
	



	private void next(){

		SoundEffects.instance.playSound (SoundEffects.instance.carChangeSound);

		int newIndex = current3DObjectIndex+1;
		// With 4 slides, index 3 plus one gives 4, which wraps to 0.
		if (newIndex >= slideGameObjects.Count) {
			newIndex = 0;
		}


		hide (current3DObjectIndex);
		show (newIndex);


	}
	

	private void prev(){

		SoundEffects.instance.playSound (SoundEffects.instance.carChangeSound);

		int newIndex = current3DObjectIndex-1;

		if (newIndex < 0) {
			newIndex = slideGameObjects.Count-1;
		}
		
		hide (current3DObjectIndex);
		show (newIndex);





	
	}
	

	

	public override void notifyClickOnButton(string buttonName){

		if(buttonName == "Next"){
			next ();
		}else if(buttonName == "Prev"){
			prev();
		}


		// After next or prev, current3DObjectIndex already holds the new slide, so this stores the
		// newly shown vehicle; any other button name saves the current one again.
		Registry.setSelectedVehicle (slideGameObjects [current3DObjectIndex].name);
	}



	public void show(int i){
		title.text = slideGameObjects [i].name;
		slideGameObjects [i].GetComponent<MenuSlideEffect> ().show ();
		current3DObjectIndex = i;

		Vehicle v = Vehicles.instance.getByName (slideGameObjects [i].name);
		setBrandActive (v.brand, true);


		// unlockAll skips the star check. With 12 total stars and a threshold of 20, the title
		// reads "Points needed: 20" in red and the next button is hidden.
		if (PlayerModel.instance.getTotalStars () < v.minStarsToUnlock && !GameSettings.unlockAll) {
						title.text = "Points needed: " + v.minStarsToUnlock;
						lockedImage.SetActive (true);
						nextButton.SetActive (false);
						title.color = Color.red;
		} else {
				lockedImage.SetActive (false);
				nextButton.SetActive (true);
			
				title.color = initialTitleColor;
		}


		Registry.setSelectedVehicle (slideGameObjects [i].name);
		Levels.instance.setGroup (Registry.getSelectedVehicle ());


	}

	public void hide(int i){
		slideGameObjects [i].GetComponent<MenuSlideEffect> ().hide ();
		setBrandActive(Vehicles.instance.getByName ( slideGameObjects [i].name).brand, false);

	}

	private void setBrandActive(string name, bool state){
		GameObject obj;
		brandGameObjects.TryGetValue(name, out obj);
		if (obj != null) {
			obj.SetActive(state);
		}
	}




}
