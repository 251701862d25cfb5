/*
 * Forwards achievement ids and score points to static methods of the same Android bridge class.
 */
using UnityEngine;

public static class PlayServiceUtilScript {

	public static void reportAchievement(string id){
		new AndroidJavaClass("com.talvarel.offroad.UnityBridge").CallStatic("reportAchievement", id);
	}

	public static void submitScore(int points){
		new AndroidJavaClass("com.talvarel.offroad.UnityBridge").CallStatic("submitScore", points);
	}
}
