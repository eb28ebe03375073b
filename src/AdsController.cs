using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;



/************************ ADS CONTROLLER ************************/


public class AdsController : MonoBehaviour
{
    private static AdsController instance;

    public static AdsController This { get; private set; }

    [Header("UNITY")]
    public Ads_Unity adsUnity;

    ///////// Unity Ads Data /////////
    [Header("Unity Ads Data")]
    public string gameID_ANDROID_UNITY = "<unity-game-id-android>";
    public string gameID_IPHONE_UNITY = "<unity-game-id-iphone>";


    [Header("ADMOB")]
    public Ads_AdMob adsAdMob;


    ///////// Banner /////////
    [Header("Banner")]
    public bool isUseBanner = false;
    public string bannerId_ANDROID_ADMOB = "<admob-banner-id-android>";
    public string bannerId_IPHONE_ADMOB = "<admob-banner-id-iphone>";

    /// <summary>
    /// AdPosition comes from Google Mobile Ads, so this places the AdMob banner.
    /// </summary>
    public AdPosition positionBanner = AdPosition.Bottom;

    ///////// Interstitial /////////
    [Header("Interstitial")]
    public string interstitialId_ANDROID_ADMOB = "<admob-interstitial-id-android>";
    /// <summary>
    /// Unity stores Inspector values by field name, so renaming this field or its APPLOVIN twin
    /// drops the value already set in scenes and prefabs.
    /// </summary>
    public string interstritialId_IPHONE_ADMOB = "<admob-interstitial-id-iphone>";

    ///////// Rewarded video /////////
    [Header("Rewarded video")]
    public string rewardedVideoId_ANDROID_ADMOB = "ca-app-pub-<none>/<none>";
    public string rewardedVideoId_IPHONE_ADMOB = "ca-app-pub-<none>/<none>";



    [Header("APPLOVIN")]
    public Ads_AppLovin adsAppLovin;

    ///////// Banner /////////
    [Header("Banner")]
    public string bannerId_ANDROID_APPLOVIN = "<none>";
    public string bannerId_IPHONE_APPLOVIN = "<none>";

    ///////// Interstitial /////////
    [Header("Interstitial")]
    public string interstitialId_ANDROID_APPLOVIN = "<none>";
    public string interstritialId_IPHONE_APPLOVIN = "<none>";


    ///////// Rewarded video /////////
    [Header("Rewarded video")]
    public string rewardedVideoId_ANDROID_APPLOVIN = "<none>";
    public string rewardedVideoId_IPHONE_APPLOVIN = "<none>";


    [Header("UI Components")]
    public GameObject go_PanelPause;
    public GameObject go_PanelAdsNotLoaded;


    /// <summary>
    /// These are public, so Unity still serializes them even though the Inspector does not draw
    /// them.
    /// </summary>
    [HideInInspector] public List<string> scenesList;
    [HideInInspector] public List<bool> isShowInterstitialList;
    [HideInInspector] public List<bool> isShowBannerList;
    [HideInInspector] public bool isShowAdsWhenSceneLoaded;

    void Awake()
    {
        // Both references are set before _Init, so the init step can already reach the controller
        // through This. With several controllers, whichever wakes last is the one they point to.
        instance = this;
        This = this;
        _Init();
    }


    /// <summary>
    /// Both getters return 0 on every call.
    /// </summary>
    public int CurrentInterstitial_AdsService { get { return default; } }
    public int CurrentRewarded_AdsService { get { return default; } }

    int _adsServicesCount;
    int _isInterstitialCounter;
    int _isRewardedCounter;
    int _lastChangedRewardedAds;
    int _lastInterstitialAds;

    void Start()
    {
    }


    public void MY_ShowRewardedVideo(Action actionRewarded)
    {
    }

    public void MY_ShowInterstitial()
    {
    }

    public bool MY_IsRewardedReady()
    {
        return default;
    }

    public bool MY_IsInterstitialReady()
    {
        return default;
    }


    public void MY_GamePause(bool isPause)
    {
    }


    public void MY_VideoIsNotLoaded()
    {
    }

    public void MY_DisableAds()
    {
    }

    public void UA_ClosePanelAdsNotLoaded()
    {
    }

    public void UA_Continue()
    {
    }

    void _Init()
    {
    }

    /// <summary>
    /// The parameters match the SceneManager.sceneLoaded callback of a Scene and a LoadSceneMode.
    /// </summary>
    void _SceneLoaded(UnityEngine.SceneManagement.Scene arg0, UnityEngine.SceneManagement.LoadSceneMode arg1)
    {
    }
}
