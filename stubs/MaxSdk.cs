// Stand-in for the AppLovin MAX SDK (MaxSdk, MaxSdkBase, MaxSdkCallbacks, MaxSdkUtils): no ad is
// fetched or played. It answers as the service would, from the ad unit ids and the state that the
// calls made: initialisation and loads on a later frame, a show at once; banners keep created,
// shown or hidden.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MaxSdkBase
{
    public enum BannerPosition { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }
    public class SdkConfiguration { }
    public struct Reward { }
}

public class MaxSdk : MaxSdkBase
{
    static readonly HashSet<string> loaded = new HashSet<string>();
    static readonly Dictionary<string, bool> bannersShown = new Dictionary<string, bool>();

    public static void InitializeSdk() => Engine.Later(() => MaxSdkCallbacks.OnSdkInitializedEvent?.Invoke(new SdkConfiguration()));
    public static void LoadInterstitial(string adUnitId) => Load(false, adUnitId);
    public static void LoadRewardedAd(string adUnitId) => Load(true, adUnitId);
    public static bool IsInterstitialReady(string adUnitId) => loaded.Contains("interstitial:" + adUnitId);
    public static bool IsRewardedAdReady(string adUnitId) => loaded.Contains("rewarded:" + adUnitId);

    public static void ShowInterstitial(string adUnitId)
    {
        if (!loaded.Remove("interstitial:" + adUnitId))
        {
            MaxSdkCallbacks.OnInterstitialAdFailedToDisplayEvent?.Invoke(adUnitId, -23);
            return;
        }
        Debug.Log("AppLovin shows interstitial " + adUnitId);
        // A show here raises only the hidden event, whereas the MAX SDK also reports the display;
        // this stub has no event for that.
        MaxSdkCallbacks.OnInterstitialHiddenEvent?.Invoke(adUnitId);
    }

    public static void ShowRewardedAd(string adUnitId)
    {
        if (!loaded.Remove("rewarded:" + adUnitId))
        {
            MaxSdkCallbacks.OnRewardedAdFailedToDisplayEvent?.Invoke(adUnitId, -23);
            return;
        }
        Debug.Log("AppLovin shows rewarded " + adUnitId);
        MaxSdkCallbacks.OnRewardedAdDisplayedEvent?.Invoke(adUnitId);
        // The reward here is an empty struct, whereas in MAX it carries a label and an amount.
        MaxSdkCallbacks.OnRewardedAdReceivedRewardEvent?.Invoke(adUnitId, new Reward());
        MaxSdkCallbacks.OnRewardedAdHiddenEvent?.Invoke(adUnitId);
    }

    public static void CreateBanner(string adUnitId, BannerPosition bannerPosition) => bannersShown[adUnitId ?? ""] = false;
    public static bool IsBannerReady(string adUnitId) => bannersShown.ContainsKey(adUnitId ?? "");
    public static void UpdateBannerAdaptive(string adUnitId, float height) { }
    public static void ShowBanner(string adUnitId) => SetBanner(adUnitId, true);
    public static void HideBanner(string adUnitId) => SetBanner(adUnitId, false);

    static void SetBanner(string adUnitId, bool shown)
    {
        bannersShown[adUnitId ?? ""] = shown;
        Debug.Log($"AppLovin banner {adUnitId} {(shown ? "shown" : "hidden")}");
    }

    // A load for an empty or missing id fails (MAX's error code -5603 for an invalid ad unit).
    static void Load(bool rewarded, string adUnitId) => Engine.Later(() =>
    {
        if (string.IsNullOrEmpty(adUnitId))
        {
            (rewarded ? MaxSdkCallbacks.OnRewardedAdLoadFailedEvent : MaxSdkCallbacks.OnInterstitialLoadFailedEvent)?.Invoke(adUnitId, -5603);
            return;
        }
        loaded.Add((rewarded ? "rewarded:" : "interstitial:") + adUnitId);
        (rewarded ? MaxSdkCallbacks.OnRewardedAdLoadedEvent : MaxSdkCallbacks.OnInterstitialLoadedEvent)?.Invoke(adUnitId);
    });

    internal static void Reset()
    {
        loaded.Clear();
        bannersShown.Clear();
        foreach (var handlers in typeof(MaxSdkCallbacks).GetFields()) handlers.SetValue(null, null);
    }
}

public static class MaxSdkCallbacks
{
    public static Action<MaxSdkBase.SdkConfiguration> OnSdkInitializedEvent;
    public static Action<string> OnInterstitialLoadedEvent, OnInterstitialHiddenEvent;
    public static Action<string, int> OnInterstitialLoadFailedEvent, OnInterstitialAdFailedToDisplayEvent;
    public static Action<string> OnRewardedAdLoadedEvent, OnRewardedAdClickedEvent, OnRewardedAdDisplayedEvent, OnRewardedAdHiddenEvent;
    public static Action<string, int> OnRewardedAdLoadFailedEvent, OnRewardedAdFailedToDisplayEvent;
    public static Action<string, MaxSdkBase.Reward> OnRewardedAdReceivedRewardEvent;
}

/// <summary>
/// GetAdaptiveBannerHeight returns a fixed 50 here, whereas MAX works it out from the device's
/// screen width.
/// </summary>
public static class MaxSdkUtils
{
    // The height of a phone's adaptive banner, in points.
    public static float GetAdaptiveBannerHeight() => 50;
}
