/*
 * Records rating as done in PlayerPrefs before asking the Android bridge for the dialog;
 * isRatingDone is false until then, since GetInt defaults to 0.
 */
using UnityEngine;

public static class RateUsUtil {

	public static void showDialog(){
		PlayerPrefs.SetInt("rating_done", 1);
		new AndroidJavaClass("com.talvarel.offroad.UnityBridge").CallStatic("showRateDialog");
	}

	public static bool isRatingDone(){
		return PlayerPrefs.GetInt("rating_done") == 1;
	}
}
