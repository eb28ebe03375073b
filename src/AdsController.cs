/*
 * Starts whichever of the Unity Ads, AdMob and AppLovin components are attached, and shares
 * interstitial and rewarded requests among them in turn. Awake runs _Init, which initialises each
 * attached service, counts them and hooks scene loading. Each show request asks _ReadyService for
 * the first ready service from the current counter on. _Service turns that index into a component,
 * the ad is shown there, and the game pauses behind the pause panel. On each scene load, the
 * scene's name is looked up in three parallel lists to decide whether to show an interstitial and
 * the banner.
 */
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
    /// <summary>
    /// Both static references are set in Awake, so with more than one controller they point at the
    /// last one to wake.
    /// </summary>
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
    /// Shared by the AdMob and AppLovin banners; _Init passes this one position to both.
    /// </summary>
    public AdPosition positionBanner = AdPosition.Bottom;

    ///////// Interstitial /////////
    [Header("Interstitial")]
    public string interstitialId_ANDROID_ADMOB = "<admob-interstitial-id-android>";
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
    /// Parallel to isShowInterstitialList and isShowBannerList: a scene's position here indexes its
    /// flags there, so those lists need at least as many entries.
    /// </summary>
    [HideInInspector] public List<string> scenesList;
    [HideInInspector] public List<bool> isShowInterstitialList;
    [HideInInspector] public List<bool> isShowBannerList;
    /// <summary>
    /// When false, _SceneLoaded changes nothing on any scene load.
    /// </summary>
    [HideInInspector] public bool isShowAdsWhenSceneLoaded;

    void Awake()
    {
        instance = this;
        This = this;
        _Init();
    }


    /// <summary>
    /// The started service that the next ad of each kind is asked of first: the counters turn
    /// through them, in the order Unity, AdMob, AppLovin.
    /// </summary>
    public int CurrentInterstitial_AdsService { get { return _isInterstitialCounter % Math.Max(1, _adsServicesCount); } }
    /// <summary>
    /// Math.Max keeps the divisor at least 1, so with no services counted (or after MY_DisableAds)
    /// this gives 0 instead of throwing DivideByZeroException.
    /// </summary>
    public int CurrentRewarded_AdsService { get { return _isRewardedCounter % Math.Max(1, _adsServicesCount); } }

    /// <summary>
    /// Number of attached services counted by _Init; valid service indices run from 0 to this minus
    /// one.
    /// </summary>
    int _adsServicesCount;
    /// <summary>
    /// Not incremented on each show but set to one past the service just used, so the next search
    /// starts after it.
    /// </summary>
    int _isInterstitialCounter;
    int _isRewardedCounter;
    int _lastChangedRewardedAds;
    int _lastInterstitialAds;

    void Start()
    {
    }


    public void MY_ShowRewardedVideo(Action actionRewarded)
    {
        int service = _ReadyService(CurrentRewarded_AdsService, true);
        if (service < 0)
        {
            // With nothing ready, the panel opens and the game is not paused.
            MY_VideoIsNotLoaded();
            return;
        }
        _lastChangedRewardedAds = service;
        // Example: with all three attached, counter 0 and only AdMob (1) ready, AdMob shows and
        // the counter becomes 2, so the next rewarded request tries AppLovin first; after AppLovin
        // it becomes 3, and 3 % 3 brings it back to Unity.
        _isRewardedCounter = service + 1;
        switch (_Service(service))
        {
            case Ads_Unity unity: unity.MY_RewardedVideoShow(actionRewarded); break;
            case Ads_AdMob adMob: adMob.MY_ShowRewardedVideo(actionRewarded); break;
            case Ads_AppLovin appLovin: appLovin.MY_ShowRewardedVideo(actionRewarded); break;
        }
        // Pauses after the ad is handed over; UA_Continue resumes.
        MY_GamePause(true);
    }

    public void MY_ShowInterstitial()
    {
        int service = _ReadyService(CurrentInterstitial_AdsService, false);
        // Unlike rewarded video, a missing interstitial is skipped without any panel.
        if (service < 0)
            return;
        _lastInterstitialAds = service;
        _isInterstitialCounter = service + 1;
        switch (_Service(service))
        {
            case Ads_Unity unity: unity.MY_ShowInterstitial(); break;
            case Ads_AdMob adMob: adMob.MY_ShowInterstitial(); break;
            case Ads_AppLovin appLovin: appLovin.MY_ShowInterstitial(); break;
        }
        MY_GamePause(true);
    }

    public bool MY_IsRewardedReady()
    {
        return _ReadyService(CurrentRewarded_AdsService, true) >= 0;
    }

    public bool MY_IsInterstitialReady()
    {
        return _ReadyService(CurrentInterstitial_AdsService, false) >= 0;
    }


    /// <summary>
    /// The game stops while an ad shows, behind the pause panel, and goes on from it.
    /// </summary>
    public void MY_GamePause(bool isPause)
    {
        // A time scale of 0 stops time-scaled updates, such as physics and Time.deltaTime-driven
        // movement, while the ad shows.
        Time.timeScale = isPause ? 0 : 1;
        go_PanelPause.SetActive(isPause);
    }


    public void MY_VideoIsNotLoaded()
    {
        go_PanelAdsNotLoaded.SetActive(true);
    }

    /// <summary>
    /// No service is asked for an ad any more.
    /// </summary>
    public void MY_DisableAds()
    {
        // With a count of 0, _ReadyService skips its loop, so readiness checks return false and
        // _SceneLoaded returns early; the attached components are left as they are.
        _adsServicesCount = 0;
        _ShowBanner(false);
    }

    public void UA_ClosePanelAdsNotLoaded()
    {
        go_PanelAdsNotLoaded.SetActive(false);
    }

    public void UA_Continue()
    {
        MY_GamePause(false);
    }

    void _Init()
    {
        if (adsUnity != null)
        {
            // The order of these checks fixes the indices: Unity, then AdMob, then AppLovin, each
            // taking the next index only if attached.
            adsUnity.MY_Init(gameID_ANDROID_UNITY, gameID_IPHONE_UNITY);
            _adsServicesCount++;
        }
        if (adsAdMob != null)
        {
            adsAdMob.MY_Init(bannerId_ANDROID_ADMOB, bannerId_IPHONE_ADMOB, positionBanner, interstitialId_ANDROID_ADMOB, interstritialId_IPHONE_ADMOB, rewardedVideoId_ANDROID_ADMOB, rewardedVideoId_IPHONE_ADMOB);
            _adsServicesCount++;
        }
        if (adsAppLovin != null)
        {
            adsAppLovin.MY_Init(bannerId_ANDROID_APPLOVIN, bannerId_IPHONE_APPLOVIN, positionBanner, interstitialId_ANDROID_APPLOVIN, interstritialId_IPHONE_APPLOVIN, rewardedVideoId_ANDROID_APPLOVIN, rewardedVideoId_IPHONE_APPLOVIN);
            _adsServicesCount++;
        }
        // The banner is shown at start only when isUseBanner is set; later scene loads may switch
        // it on or off.
        if (isUseBanner)
            _ShowBanner(true);
        SceneManager.sceneLoaded += _SceneLoaded;
    }

    /// <summary>
    /// The started service of that index, in the order _Init starts them.
    /// </summary>
    MonoBehaviour _Service(int index)
    {
        // The post-decrement counts down only on attached services, so null slots take no index.
        // Example: with Unity missing and index 1, AdMob brings it to 0 without matching, then
        // AppLovin matches.
        foreach (MonoBehaviour service in new MonoBehaviour[] { adsUnity, adsAdMob, adsAppLovin })
            if (service != null && index-- == 0)
                return service;
        // Reached when the index is at or past the number of attached services.
        return null;
    }

    /// <summary>
    /// The first service, from the given one on and turning past the last, whose ad of that kind
    /// is ready; -1 when none is.
    /// </summary>
    int _ReadyService(int first, bool isRewarded)
    {
        // With a count of 0 the loop is skipped and -1 is returned.
        for (int i = 0; i < _adsServicesCount; i++)
        {
            // Wraps the search: with 3 services and first 2, the indices tried are 2, 0, 1.
            int index = (first + i) % _adsServicesCount;
            bool isReady = false;
            switch (_Service(index))
            {
                case Ads_Unity unity: isReady = isRewarded ? unity.MY_IsRewardedVideoReady() : unity.MY_IsInterstitialReady(); break;
                case Ads_AdMob adMob: isReady = isRewarded ? adMob.MY_IsRewardedVideoReady() : adMob.MY_IsInterstitialReady(); break;
                case Ads_AppLovin appLovin: isReady = isRewarded ? appLovin.MY_IsRewardedVideoReady() : appLovin.MY_IsInterstitialReady(); break;
            }
            if (isReady)
                return index;
        }
        return -1;
    }

    /// <summary>
    /// Unity Ads has no banner: AdMob's and AppLovin's show or hide.
    /// </summary>
    void _ShowBanner(bool isShow)
    {
        // Each attached banner service is told separately, without any readiness check.
        if (adsAdMob != null)
        {
            if (isShow) adsAdMob.MY_ShowBanner(); else adsAdMob.MY_HideBanner();
        }
        if (adsAppLovin != null)
        {
            if (isShow) adsAppLovin.MY_ShowBanner(); else adsAppLovin.MY_HideBanner();
        }
    }

    void _SceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // IndexOf gives the first match, so a duplicated name uses its first entry's flags, and an
        // unlisted scene gives -1.
        int index = scenesList.IndexOf(scene.name);
        // Unlisted scenes leave the banner in its current state.
        if (!isShowAdsWhenSceneLoaded || _adsServicesCount == 0 || index < 0)
            return;
        // Goes through MY_ShowInterstitial, so when an ad is ready the game also pauses.
        if (isShowInterstitialList[index])
            MY_ShowInterstitial();
        _ShowBanner(isShowBannerList[index]);
    }
}
