/*
 * pause() pauses the AudioSource of the most recently awoken instance.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour {

	private static MusicScript current;

	void Awake () {
		current = this;
	}

	public static void pause () {
		current.GetComponent<AudioSource> ().Pause ();
	}
}
