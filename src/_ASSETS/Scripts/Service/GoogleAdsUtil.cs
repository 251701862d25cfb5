/*
 * Wraps the Google interstitial plugin in static calls. It keeps one private instance only to host
 * the event handlers that init subscribes. A load started by loadInterstitial shows the ad once it
 * arrives. The game timer is paused while an ad is open and released when it closes.
 */
using UnityEngine;

public class GoogleAdsUtil  {

	static GoogleAdsUtil instance = null;
	private static bool showAfterLoading;

	public static void init() {
		if (instance == null) {
			instance = new GoogleAdsUtil();
		}

		GoogleMobileAd.Init();
		
		GoogleMobileAd.OnInterstitialLoaded += instance.OnInterstitialLoaded;
		GoogleMobileAd.OnInterstitialFailedLoading += instance.OnInterstitialFailedLoading;
		GoogleMobileAd.OnInterstitialOpened += instance.OnInterstitialOpened;
		GoogleMobileAd.OnInterstitialClosed += instance.OnInterstitialClosed;
	}

	public static bool showInterstitial() {
		if (GoogleMobileAd.IsInterstitialReady) {
			GoogleMobileAd.ShowInterstitialAd();
			NativeController.trackEvent("google_ad_shown");
			return true;
		} else {
			NativeController.trackEvent("google_ad_cant_show");
			return false;
		}
	}

	public static void loadInterstitial() {
		showAfterLoading = true;
		GoogleMobileAd.LoadInterstitialAd();
	}

	public static void loadAndShowInterstitial() {
		// Clears the flag first. If nothing is ready, loadInterstitial sets the flag again so the
		// ad shows on arrival; if an ad shows now, the flag stays false.
		showAfterLoading = false;
		if (!showInterstitial()) {
			loadInterstitial();
		}
	}

	void OnInterstitialLoaded() {
		NativeController.trackEvent("google_ad_loaded");
		if (showAfterLoading) {
			showInterstitial();
			// Reset so a later load event shows nothing unless loadInterstitial is called again.
			showAfterLoading = false;
		}
	}

	void OnInterstitialFailedLoading(int code) {
		NativeController.trackEvent("google_ad_failed");
	}

	void OnInterstitialOpened() {
		TimerUtil.pause();
	}

	void OnInterstitialClosed() {
		TimerUtil.release();
	}
}
