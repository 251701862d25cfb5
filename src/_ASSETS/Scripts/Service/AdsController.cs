/*
 * Gates interstitial ads behind a remove-ads flag kept in PlayerPrefs. init sets up Google ads,
 * and showing prefers a ready Unity ad, falling back to Google.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsController {

	const string isRemovedPreferenceKey = "ads_remove_purchase";
	private static int _isRemoved = 0;

	public static bool isRemoved {
		get {
			// Zero means nothing is cached, so the stored preference is read on every get and only
			// a stored 1 counts as removed. The setter caches 1 or -1 and also persists it.
			if (_isRemoved == 0) {
				return PlayerPrefs.GetInt(isRemovedPreferenceKey, -1) == 1 ? true : false;
			} else {
				return _isRemoved == 1 ? true : false;
			}
		
		}
		set {
			_isRemoved = value ? 1 : -1;
			PlayerPrefs.SetInt(isRemovedPreferenceKey, _isRemoved);
		}
	}

	public static void init() {
		if (isRemoved) {
			return;
		}
		GoogleAdsUtil.init();
		GoogleAdsUtil.loadInterstitial();
	}

	public static void loadAndShowInterstitial() {
		if (isRemoved) {
			return;
		}

		if (Advertisement.IsReady()) {
			Advertisement.Show();
			NativeController.trackEvent("unity_ad_shown");
		} else {
			NativeController.trackEvent("unity_ad_failed");
		
			// If Google has no ad ready either, a load is requested, and that load shows the ad
			// once it arrives.
			if (!GoogleAdsUtil.showInterstitial()) {
				GoogleAdsUtil.loadInterstitial();
			}
		}
	}
}
