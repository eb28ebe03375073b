/*
 * Wraps Unity Ads for one interstitial and one rewarded placement. MY_Init picks the game ID and
 * placement names by platform, then initialises the SDK with this object as listener, and
 * completion loads both placements. Each load request first clears that placement's ready flag,
 * and OnUnityAdsAdLoaded sets it again, so a flag is true only for a loaded ad not yet sent back
 * for reloading. Show calls check the flag and request a load when it is false. After a show
 * completes, the placement is loaded again, and the rewarded action stored at show time runs from
 * the completion callback.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Object = UnityEngine.Object;

public class Ads_Unity : MonoBehaviour, IUnityAdsInitializationListener, IUnityAdsLoadListener, IUnityAdsShowListener
{
    #region Propie
    /// <summary>
    /// Set by _Init from the platform; on any platform outside the switch these three fields stay
    /// null.
    /// </summary>
    private string _gameID;
    private string _interstitialPlacementId;
    private string _rewardedPlacementId;
    /// <summary>
    /// Holds one pending action, so a second rewarded show before completion replaces the first.
    /// </summary>
    private Action _rewardedAction;

    #endregion

    #region Propie-Get
    /// <summary>
    /// Cleared by _LoadAdInterstitial and _LoadAdRewarded, set in OnUnityAdsAdLoaded when the
    /// matching placement reports back.
    /// </summary>
    public bool IsReadyInterstitial { get; private set; } = false;
    public  bool IsReadyRewarded { get; private set; } = false; 
    #endregion

    public void MY_Init(string gameID_ANDROID, string gameID_IPHONE)
    {
        Ads.SetAMP(this);
        _Init(gameID_ANDROID, gameID_IPHONE);
    }

    /// <summary>
    /// When no rewarded ad is ready, nothing is shown and rewardAction is not kept; the call only
    /// starts a load, so callers can poll MY_IsRewardedVideoReady and call again.
    /// </summary>
    public void  MY_RewardedVideoShow(Action rewardAction, Action onSkippedAction = null)
    {
        if (IsReadyRewarded)
        {
            _rewardedAction = rewardAction;
            // Passing this routes the show callbacks, including the reward, to this object.
            Advertisement.Show(_rewardedPlacementId, this);
        }
        else
        {
            _LoadAdRewarded();
        }
    }
    public void MY_ShowInterstitial(Action onFinishedAction = null, Action onSkippedAction = null)
    {
        if (IsReadyInterstitial)
        {
            Advertisement.Show(_interstitialPlacementId, this);
        }
        else
        {
            // Requesting a load here means a later call can succeed once OnUnityAdsAdLoaded sets
            // the flag.
            _LoadAdInterstitial();
        }
    }

    /// <summary>
    /// True once the placement has loaded, until it is shown.
    /// </summary>
    public bool MY_IsInterstitialReady()
    {
        return IsReadyInterstitial;
    }

    public bool MY_IsRewardedVideoReady()
    {
        return IsReadyRewarded;
    }
    #region Aux
    /// <summary>
    /// In the Windows editor the iPhone game ID is used so ads can be tried without a device. The
    /// placements are Unity Ads' default ones of the platform.
    /// </summary>
    private void _Init(string gameID_ANDROID, string gameID_IPHONE)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                _gameID = gameID_ANDROID;
                _interstitialPlacementId = "Interstitial_Android";
                _rewardedPlacementId = "Rewarded_Android";
                break;
            case RuntimePlatform.IPhonePlayer:
                _gameID = gameID_IPHONE;
                _interstitialPlacementId = "Interstitial_iOS";
                _rewardedPlacementId = "Rewarded_iOS";
                break;
            case RuntimePlatform.WindowsEditor:
                _gameID = gameID_IPHONE;
                _interstitialPlacementId = "Interstitial_iOS";
                _rewardedPlacementId = "Rewarded_iOS";
                break;
            default:
                Debug.Log("Unsupported platform for AppLovin");
                break;
        }


        // A second MY_Init on an initialised SDK skips this call. Without initialisation,
        // OnInitializationComplete never runs, so no load is requested and both flags stay false.
        if (!Advertisement.isInitialized && Advertisement.isSupported)
        {
            // The false argument turns off test mode, and this object receives the completion or
            // failure callback.
            Advertisement.Initialize(_gameID, false, this);
        }
    }

    private void _LoadAd()
    {
        _LoadAdInterstitial();
        _LoadAdRewarded();
    }

    private void _LoadAdInterstitial()
    {
        // Clearing first keeps MY_IsInterstitialReady false from the request until this load
        // reports back.
        IsReadyInterstitial = false;
        Advertisement.Load(_interstitialPlacementId, this);
    }
    private void _LoadAdRewarded()
    {
        IsReadyRewarded = false;
        Advertisement.Load(_rewardedPlacementId, this);
    }
    #endregion

    #region Interstitial

    public void OnInitializationComplete()
    {
        _LoadAd();
        Debug.Log("Unity Ads initialization complete.");
    }
    public void OnInitializationFailed(UnityAdsInitializationError error, string message)
    {
        Debug.Log($"Unity Ads Initialization Failed: {error} - {message}");
    }
    #endregion

    #region Rewarded
    // Implement Load and Show Listener interface methods: 
    public void OnUnityAdsAdLoaded(string placementId)
    {
        // Placements are matched by string, and a placement that matches neither name is ignored.
        if(placementId == _interstitialPlacementId)
            IsReadyInterstitial = true;
        else if (placementId == _rewardedPlacementId)
            IsReadyRewarded = true;

    }
    /// <summary>
    /// Each known error kind is logged, and an error value outside these cases logs nothing.
    /// </summary>
    public void OnUnityAdsFailedToLoad(string placementId, UnityAdsLoadError error, string message)
    {
        switch (error)
        {
            case UnityAdsLoadError.INITIALIZE_FAILED:
                Debug.Log("UNITY ADS: INITIALIZE_FAILED");
                break;

            case UnityAdsLoadError.INVALID_ARGUMENT:
                Debug.Log("UNITY ADS: INVALID_ARGUMENT");
                break;

            case UnityAdsLoadError.NO_FILL:
                Debug.Log("UNITY ADS: NO_FILL");
                break;

            case UnityAdsLoadError.TIMEOUT:
                Debug.Log("UNITY ADS: TIMEOUT");
                break;

            case UnityAdsLoadError.UNKNOWN:
                Debug.Log("UNITY ADS: UNKNOWN");
                break;
        }

        // The retry is immediate, with no delay or count, so a placement that keeps failing, for
        // example with NO_FILL, requests a new load each time this callback fires.
        if (placementId == _interstitialPlacementId)
            _LoadAdInterstitial();
        else if (placementId == _rewardedPlacementId)
            _LoadAdRewarded();
    }
    public void OnUnityAdsShowFailure(string placementId, UnityAdsShowError error, string message)
    {
        switch (error)
        {
            case UnityAdsShowError.ALREADY_SHOWING:
                Debug.Log("UNITY ADS: ALREADY_SHOWING");
                break;

            case UnityAdsShowError.INITIALIZE_FAILED:
                Debug.Log("UNITY ADS: INITIALIZE_FAILED");
                break;

            case UnityAdsShowError.INTERNAL_ERROR:
                Debug.Log("UNITY ADS: INTERNAL_ERROR");
                break;

            case UnityAdsShowError.INVALID_ARGUMENT:
                Debug.Log("UNITY ADS: INVALID_ARGUMENT");
                break;

            case UnityAdsShowError.NOT_INITIALIZED:
                Debug.Log("UNITY ADS: NOT_INITIALIZED");
                break;

            case UnityAdsShowError.NOT_READY:
                Debug.Log("UNITY ADS: NOT_READY");
                break;

            case UnityAdsShowError.NO_CONNECTION:
                Debug.Log("UNITY ADS: NO_CONNECTION");
                break;

            case UnityAdsShowError.TIMEOUT:
                Debug.Log("UNITY ADS: TIMEOUT");
                break;

            case UnityAdsShowError.UNKNOWN:
                Debug.Log("UNITY ADS: UNKNOWN");
                break;

            case UnityAdsShowError.VIDEO_PLAYER_ERROR:
                Debug.Log("UNITY ADS: VIDEO_PLAYER_ERROR");
                break;
        }

       // Only the rewarded placement is reloaded here. The interstitial flag stays true, so the
       // next MY_ShowInterstitial calls Show again.
       if (placementId == _rewardedPlacementId)
        {
            _LoadAdRewarded();
        }
    }
    public void OnUnityAdsShowStart(string placementId) { }
    public void OnUnityAdsShowClick(string placementId) { }
    public void OnUnityAdsShowComplete(string placementId, UnityAdsShowCompletionState showCompletionState)
    {
        // The reward runs only for a completed rewarded placement, and is cleared after.
        if (placementId == _rewardedPlacementId && showCompletionState.Equals(UnityAdsShowCompletionState.COMPLETED))
        {
            // If the action throws, the message is logged and the null assignment is skipped, so
            // the action stays stored.
            try
            {
                _rewardedAction();
                _rewardedAction = null;
            }
            catch (Exception err)
            {
                Debug.LogErrorFormat("x" + err.Message);
            }
        }

        // The reload runs whatever the completion state, skipped or completed, and the ready flag
        // is false until the new ad loads.
        if (placementId == _interstitialPlacementId)
        {
            _LoadAdInterstitial();
        }
        else if (placementId == _rewardedPlacementId)
        {
            _LoadAdRewarded();
        }
    }
    #endregion
}
