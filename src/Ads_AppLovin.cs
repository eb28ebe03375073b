using System;
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using JaltaNor.Enums;
using JaltaNor.Interfaces;

/// <summary>
/// Wraps the AppLovin MAX SDK: picks per-platform ad unit IDs, waits for SDK init, then preloads
/// interstitial and rewarded ads and retries failed loads with capped exponential backoff.
/// </summary>
public class Ads_AppLovin : MonoBehaviour 
{
    #region Propiedades
    private bool _isLoaded = false;
    private string _rewardedID;
    private string _interstitialID;
    private string _bannerID;
    private MaxSdkBase.BannerPosition _bannerPosition;
    private Action _rewardedAction;
    #endregion

    /// <summary>
    /// On platforms other than Android and iPhone the three IDs stay null, but the SDK is still
    /// initialized and the ad calls below still run with null IDs.
    /// </summary>
    public void MY_Init(string bannerID_ANDROID, string bannerID_IPHONE, AdPosition positionBanner, string interstitialID_ANDROID, string interstitialID_IPHONE, string rewardedID_ANDROID, string rewardedID_IPHONE)
    {
        Ads.SetAMP(this);

        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                _bannerID = bannerID_ANDROID;
                _interstitialID = interstitialID_ANDROID;
                _rewardedID = rewardedID_ANDROID;
                break;
            case RuntimePlatform.IPhonePlayer:
                _bannerID = bannerID_IPHONE;
                _interstitialID = interstitialID_IPHONE;
                _rewardedID = rewardedID_IPHONE;
                break;
            default:
                Debug.Log("Unsupported platform for AppLovin");
                break;
        }

        // Any AdPosition without its own case, including Bottom, falls back to BottomCenter.
        switch (positionBanner)
        {
            case AdPosition.Top:
                _bannerPosition = MaxSdkBase.BannerPosition.TopCenter;
                break;
            case AdPosition.TopLeft:
                _bannerPosition = MaxSdkBase.BannerPosition.TopLeft;
                break;
            case AdPosition.TopRight:
                _bannerPosition = MaxSdkBase.BannerPosition.TopRight;
                break;
            case AdPosition.Center:
                _bannerPosition = MaxSdkBase.BannerPosition.Centered;
                break;
            case AdPosition.BottomLeft:
                _bannerPosition = MaxSdkBase.BannerPosition.BottomLeft;
                break;
            case AdPosition.BottomRight:
                _bannerPosition = MaxSdkBase.BannerPosition.BottomRight;
                break;
            default:
                _bannerPosition = MaxSdkBase.BannerPosition.BottomCenter;
                break;
        }

        // The handler is subscribed before InitializeSdk so the init event can't fire before
        // anyone listens.
        MaxSdkCallbacks.OnSdkInitializedEvent += OnSdkInitialized;
        MaxSdk.InitializeSdk();

        // Ad loading is deferred to the coroutine because the SDK must finish initializing before
        // ads can load.
        StartCoroutine(_Init());
    }

    /// <summary>
    /// Polls once per frame until OnSdkInitialized sets _isLoaded; if init never completes, ads are
    /// never loaded.
    /// </summary>
    public IEnumerator _Init()
    {
        // AppLovin SDK is initialized, start loading ads
        while (!_isLoaded)
            yield return null;

        // Interstitial and rewarded handlers are only attached from here on, so load events before
        // this point reach no handler of this class.
        Init_Interstitial();
        Init_Rewarded();
    }

    /// // // // //   inicio   // // // // //

    public void Init_Interstitial()
    {
        // Interstitial Ad Events
        MaxSdkCallbacks.OnInterstitialLoadedEvent       += OnInterstitialLoadedEvent;
        // Called once, from _Init: each call adds these handlers again.
        MaxSdkCallbacks.OnInterstitialLoadFailedEvent   += OnInterstitialFailedEvent;
        MaxSdkCallbacks.OnInterstitialAdFailedToDisplayEvent += InterstitialFailedToDisplayEvent;
        MaxSdkCallbacks.OnInterstitialHiddenEvent       += OnInterstitialDismissedEvent;

        LoadInterstitial();
    }
    /// <summary>
    /// Called once, from _Init: as with interstitials, a second call would add the handlers again
    /// and run the reward action twice.
    /// </summary>
    public void Init_Rewarded()
    {
        // Rewarded Ad Events
        MaxSdkCallbacks.OnRewardedAdLoadedEvent          += OnRewardedAdLoadedEvent;
        MaxSdkCallbacks.OnRewardedAdLoadFailedEvent      += OnRewardedAdFailedEvent;
        MaxSdkCallbacks.OnRewardedAdFailedToDisplayEvent += OnRewardedAdFailedToDisplayEvent;
        MaxSdkCallbacks.OnRewardedAdClickedEvent         += OnRewardedAdClickedEvent;
        MaxSdkCallbacks.OnRewardedAdDisplayedEvent       += OnRewardedAdDisplayedEvent;
        MaxSdkCallbacks.OnRewardedAdReceivedRewardEvent  += OnRewardedAdReceivedRewardEvent;
        MaxSdkCallbacks.OnRewardedAdHiddenEvent          += OnRewardedAdDismissedEvent;

        LoadRewardedAd();
    }

    /// <summary>
    /// If the banner isn't ready yet, it is only created here; the player has to call again to see
    /// it shown.
    /// </summary>
    public void MY_ShowBanner()
    {
        if (MaxSdk.IsBannerReady(_bannerID))
        {
            // The adaptive height is applied again before every show.
            MaxSdk.UpdateBannerAdaptive(_bannerID, MaxSdkUtils.GetAdaptiveBannerHeight());
            MaxSdk.ShowBanner(_bannerID);
        }
        else
        {
            Init_Banner();
        }
    }
    public void MY_HideBanner()
    {
        if (MaxSdk.IsBannerReady(_bannerID))
        {
            MaxSdk.HideBanner(_bannerID);
        }
        else
        {
            Init_Banner();
        }
    }

    public void MY_ShowInterstitial()
    {
        if (MaxSdk.IsInterstitialReady(_interstitialID))
        {
            MaxSdk.ShowInterstitial(_interstitialID);
        }
        else
        {
            LoadInterstitial();
        }
    }
    public bool MY_IsInterstitialReady()
    {
        return MaxSdk.IsInterstitialReady(_interstitialID);
    }

    /// <summary>
    /// The reward callback is stored only when an ad is actually shown; otherwise a load is started
    /// and the caller gets nothing back.
    /// </summary>
    public void MY_ShowRewardedVideo(Action rewardAction)
    {
        if (MaxSdk.IsRewardedAdReady(_rewardedID))
        {
            _rewardedAction = rewardAction;
            MaxSdk.ShowRewardedAd(_rewardedID);
        }
        else
        {
            LoadRewardedAd();
        }
    }
    public bool MY_IsRewardedVideoReady()
    {
        return MaxSdk.IsRewardedAdReady(_rewardedID);
    }

    public void Init_Banner()
    {
        MaxSdk.CreateBanner(_bannerID, _bannerPosition);
    }
    /// // // // //   fin  // // // // //



    #region Interstitial
    private int retryAttempt = 0;
    /// <summary>
    /// Retry counter for rewarded loads, kept separate so one format's failures don't stretch the
    /// other's delay.
    /// </summary>
    private int retryAttempt2 = 0;

    private void LoadInterstitial()
    { 
        MaxSdk.LoadInterstitial(_interstitialID);
    }

    private void OnInterstitialLoadedEvent(string adUnitId)
    {
        // Interstitial ad is ready to be shown. MaxSdk.IsInterstitialReady(interstitialAdUnitId) will now return 'true'
        // Reset retry attempt
        retryAttempt = 0;
    }

    private void OnInterstitialFailedEvent(string adUnitId, int errorCode)
    {
        // Interstitial ad failed to load 
        // We recommend retrying with exponentially higher delays up to a maximum delay (in this case 64 seconds)
        retryAttempt++;
        // The delay doubles per failure and is capped at 2^6: attempt 1 waits 2 s, attempt 3 waits
        // 8 s, attempt 6 and later wait 64 s.
        double retryDelay = Math.Pow(2, Math.Min(6, retryAttempt));

        // Created with new, not AddComponent; the timed reload relies on CorutinaOffscreenEvent
        // working that way.
        new CorutinaOffscreenEvent().anotherCorrutine(retryDelay, LoadInterstitial);

        Debug.Log("Ads: Instertitial, F" + "[ERR:"+errorCode+"]");
    }

    private void InterstitialFailedToDisplayEvent(string adUnitId, int errorCode)
    {
        // Interstitial ad failed to display. We recommend loading the next ad
        LoadInterstitial();
    }

    private void OnInterstitialDismissedEvent(string adUnitId)
    {
        // Interstitial ad is hidden. Pre-load the next ad
        LoadInterstitial();
    }
    #endregion



    #region Rewarded Ad 
    private void LoadRewardedAd()
    {
        MaxSdk.LoadRewardedAd(_rewardedID);
    }

    private void OnRewardedAdLoadedEvent(string adUnitId)
    {
        // Rewarded ad is ready to be shown. MaxSdk.IsRewardedAdReady(rewardedAdUnitId) will now return 'true'
        // Reset retry attempt
        retryAttempt2 = 0;
    }

    private void OnRewardedAdFailedEvent(string adUnitId, int errorCode)
    {
        // Rewarded ad failed to load 
        // We recommend retrying with exponentially higher delays up to a maximum delay (in this case 64 seconds)
        retryAttempt2++;
        // Same backoff as interstitials: 2, 4, 8, 16, 32, then 64 seconds at most.
        double retryDelay = Math.Pow(2, Math.Min(6, retryAttempt2));

        new CorutinaOffscreenEvent().anotherCorrutine(retryDelay, LoadRewardedAd);

        Debug.Log("Ads: Rewarded, F" + "[ERR:" + errorCode + "]");
    }

    private void OnRewardedAdFailedToDisplayEvent(string adUnitId, int errorCode)
    {
        // Rewarded ad failed to display. We recommend loading the next ad
        LoadRewardedAd();
    }

    private void OnRewardedAdDisplayedEvent(string adUnitId) { }
    private void OnRewardedAdClickedEvent(string adUnitId) { }
    private void OnRewardedAdDismissedEvent(string adUnitId)
    {
        // Rewarded ad is hidden. Pre-load the next ad
        LoadRewardedAd();
    }

    /// <summary>
    /// _rewardedAction is set only in MY_ShowRewardedVideo, so a reward before any show there would
    /// invoke null.
    /// </summary>
    private void OnRewardedAdReceivedRewardEvent(string adUnitId, MaxSdkBase.Reward reward)
    {
        // The user earned a reward! Give reward
        _rewardedAction();
    }
    #endregion

    private void OnSdkInitialized(MaxSdkBase.SdkConfiguration sdkConfiguration)
    {
        _isLoaded = true;
    }
}
