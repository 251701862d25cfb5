/*
 * Forwards an event name to the Android bridge class's static trackEvent method.
 */
using UnityEngine;

public static class NativeController {

	public static void trackEvent(string name){
		new AndroidJavaClass("com.talvarel.offroad.UnityBridge").CallStatic("trackEvent", name);
	}
}
