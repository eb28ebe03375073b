// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad is fetched or played. It
// answers as the service would, from the ad unit ids and the state that the calls made:
// initialisation and loads on a later frame, a show at once; a banner keeps shown or hidden.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }
    public class InitializationStatus { }
    public class AdRequest { }
    public class Reward { }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class LoadAdError
    {
        readonly string message;
        internal LoadAdError(string message) { this.message = message; }
        public string GetMessage() => message;
    }

    public static class MobileAds
    {
        public static void Initialize(Action<InitializationStatus> initCompleteAction) => Engine.Later(() => initCompleteAction(new InitializationStatus()));
    }

    public class BannerView
    {
        readonly string adUnitId;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { }
        public void Show() => Debug.Log($"AdMob banner {adUnitId} shown");
        public void Hide() => Debug.Log($"AdMob banner {adUnitId} hidden");
    }

    /// <summary>A loaded full-screen ad: it can be shown once, then closes.</summary>
    public class FullScreenAd
    {
        readonly string adUnitId;
        bool shown;
        public event Action OnAdFullScreenContentClosed;
        internal FullScreenAd(string adUnitId) { this.adUnitId = adUnitId; }
        public bool CanShowAd() => !shown;

        internal void Play(Action onShown)
        {
            if (shown) return;
            shown = true;
            Debug.Log($"AdMob shows {GetType().Name} {adUnitId}");
            onShown?.Invoke();
            OnAdFullScreenContentClosed?.Invoke();
        }

        // A load for an empty or missing id fails.
        internal static void Load<T>(string adUnitId, Func<string, T> make, Action<T, LoadAdError> adLoadCallback) where T : FullScreenAd =>
            Engine.Later(() =>
            {
                if (string.IsNullOrEmpty(adUnitId)) adLoadCallback(null, new LoadAdError("Invalid ad unit id"));
                else adLoadCallback(make(adUnitId), null);
            });
    }

    public class InterstitialAd : FullScreenAd
    {
        InterstitialAd(string adUnitId) : base(adUnitId) { }
        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> adLoadCallback) => Load(adUnitId, id => new InterstitialAd(id), adLoadCallback);
        public void Show() => Play(null);
    }

    public class RewardedAd : FullScreenAd
    {
        RewardedAd(string adUnitId) : base(adUnitId) { }
        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> adLoadCallback) => Load(adUnitId, id => new RewardedAd(id), adLoadCallback);
        public void Show(Action<Reward> userRewardEarnedCallback) => Play(() => userRewardEarnedCallback(new Reward()));
    }
}
