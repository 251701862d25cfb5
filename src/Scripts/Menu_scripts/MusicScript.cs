using UnityEngine;

public class MusicScript : MonoBehaviour {

	private static MusicScript current;

	void Awake () {
		current = this;
	}

	public static void pause () {
		AudioSource source = current != null ? current.GetComponent<AudioSource> () : null;
		if (source != null) {
			source.Pause ();
		}
	}
}
