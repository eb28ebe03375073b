using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Wraps Google Mobile Ads: picks per-platform ad unit IDs, waits for SDK init, then preloads
/// interstitial and rewarded ads and retries failed loads with capped exponential backoff.
/// </summary>
public class Ads_AdMob : MonoBehaviour
{
    #region Propiedades
    private string _rewardedID;
    private string _interstitialID;
    private string _bannerID;
    private AdPosition _bannerPosition;
    private BannerView _bannerView;
    private InterstitialAd _interstitialAd;
    private RewardedAd _rewardedAd;
    private Action _rewardedAction;
    #endregion

    /// <summary>
    /// On platforms other than Android and iPhone the three IDs stay null, and every load fails.
    /// </summary>
    public void MY_Init(string bannerID_ANDROID, string bannerID_IPHONE, AdPosition positionBanner, string interstitialID_ANDROID, string interstitialID_IPHONE, string rewardedID_ANDROID, string rewardedID_IPHONE)
    {
        Ads.SetAMP(this);

        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                (_bannerID, _interstitialID, _rewardedID) = (bannerID_ANDROID, interstitialID_ANDROID, rewardedID_ANDROID);
                break;
            case RuntimePlatform.IPhonePlayer:
                (_bannerID, _interstitialID, _rewardedID) = (bannerID_IPHONE, interstitialID_IPHONE, rewardedID_IPHONE);
                break;
            default:
                Debug.Log("Unsupported platform for AdMob");
                break;
        }
        _bannerPosition = positionBanner;

        // Ads load once the SDK has finished initializing.
        MobileAds.Initialize(status =>
        {
            LoadInterstitial();
            LoadRewardedAd();
        });
    }

    public void MY_ShowBanner()
    {
        if (_bannerView == null)
        {
            _bannerView = new BannerView(_bannerID, AdSize.Banner, _bannerPosition);
            _bannerView.LoadAd(new AdRequest());
        }
        _bannerView.Show();
    }
    public void MY_HideBanner()
    {
        if (_bannerView != null)
        {
            _bannerView.Hide();
        }
    }

    public void MY_ShowInterstitial()
    {
        if (MY_IsInterstitialReady())
        {
            _interstitialAd.Show();
        }
        else
        {
            LoadInterstitial();
        }
    }
    public bool MY_IsInterstitialReady()
    {
        return _interstitialAd != null && _interstitialAd.CanShowAd();
    }

    /// <summary>
    /// The reward callback is stored only when an ad is actually shown; otherwise a load is started.
    /// </summary>
    public void MY_ShowRewardedVideo(Action rewardAction)
    {
        if (MY_IsRewardedVideoReady())
        {
            _rewardedAction = rewardAction;
            _rewardedAd.Show(reward => _rewardedAction());
        }
        else
        {
            LoadRewardedAd();
        }
    }
    public bool MY_IsRewardedVideoReady()
    {
        return _rewardedAd != null && _rewardedAd.CanShowAd();
    }

    private int retryAttempt = 0;
    private int retryAttempt2 = 0;

    private void LoadInterstitial()
    {
        InterstitialAd.Load(_interstitialID, new AdRequest(), (ad, error) =>
        {
            if (error != null)
            {
                _RetryLoad(++retryAttempt, LoadInterstitial, "Interstitial", error);
                return;
            }
            retryAttempt = 0;
            _interstitialAd = ad;
            // Closed: pre-load the next ad.
            ad.OnAdFullScreenContentClosed += LoadInterstitial;
        });
    }

    private void LoadRewardedAd()
    {
        RewardedAd.Load(_rewardedID, new AdRequest(), (ad, error) =>
        {
            if (error != null)
            {
                _RetryLoad(++retryAttempt2, LoadRewardedAd, "Rewarded", error);
                return;
            }
            retryAttempt2 = 0;
            _rewardedAd = ad;
            ad.OnAdFullScreenContentClosed += LoadRewardedAd;
        });
    }

    /// <summary>
    /// The delay doubles per failure and is capped at 2^6 seconds, as for AppLovin.
    /// </summary>
    private void _RetryLoad(int attempt, Action load, string format, LoadAdError error)
    {
        CorutinaOffscreenEvent corutina = new CorutinaOffscreenEvent();
        corutina.anotherCorrutine(Math.Pow(2, Math.Min(6, attempt)), load);

        Debug.Log("Ads: AdMob " + format + ", F" + "[ERR:" + error.GetMessage() + "]");
    }
}
