// Stand-in for the Android Native Plugin's GoogleMobileAd (AdMob) API: loads and shows a blank placeholder interstitial; the real plugin cannot be had here.
using System;

public static class GoogleMobileAd
{
    public static event Action OnInterstitialLoaded, OnInterstitialOpened, OnInterstitialClosed;
#pragma warning disable CS0067 // the placeholder ad always loads, so this is never raised
    public static event Action<int> OnInterstitialFailedLoading;
#pragma warning restore CS0067

    public static bool IsInterstitialReady { get; private set; }

    public static void Init()
    {
        Console.WriteLine("GoogleMobileAd init");
    }

    public static void LoadInterstitialAd()
    {
        IsInterstitialReady = true;
        OnInterstitialLoaded?.Invoke();
    }

    public static void ShowInterstitialAd()
    {
        IsInterstitialReady = false;
        Console.WriteLine("Google interstitial shown");
        OnInterstitialOpened?.Invoke();
        OnInterstitialClosed?.Invoke();
    }
}
