/*
 * A lazily created singleton that loads every sound-effect clip from fixed paths under Sounds/ on
 * the first use of instance, then plays any given clip at the world origin.
 */
using UnityEngine;

public class SoundEffects {

	private static SoundEffects _instance;

	public AudioClip buttonClick;
	public AudioClip buttonClick2;
	public AudioClip buttonClickFail;
	public AudioClip carChangeSound;
	public AudioClip winSound;
	public AudioClip deathSound;
	public AudioClip checkPointSound;

	private SoundEffects(){
		// A missing resource leaves its field null, while a resource of some other type makes the
		// cast throw InvalidCastException and the singleton is not created.
		buttonClick = (AudioClip)Resources.Load("Sounds/buttonClick");
		buttonClick2 = (AudioClip)Resources.Load("Sounds/buttonClick2");
		buttonClickFail = (AudioClip)Resources.Load("Sounds/buttonClickFail");
		carChangeSound = (AudioClip)Resources.Load("Sounds/carChangeSound");
		winSound = (AudioClip)Resources.Load("Sounds/winSound");
		deathSound = (AudioClip)Resources.Load("Sounds/deathSound");
		checkPointSound = (AudioClip)Resources.Load("Sounds/checkPointSound");
	}

	public static SoundEffects instance{
		get{
			if(_instance == null){
				_instance = new SoundEffects();
			}

			return _instance;
		}
	}

	public void playSound(AudioClip clip){
		// PlayClipAtPoint creates a temporary source at the origin, so every effect plays from the
		// same place whatever the camera position.
		AudioSource.PlayClipAtPoint(clip, Vector3.zero);
	}
}
