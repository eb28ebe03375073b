// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad is fetched or played. It
// answers as the service would, from the ids and the state that the calls made: initialisation and
// loads on a later frame, a show at once.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum UnityAdsInitializationError { INVALID_ARGUMENT }
    public enum UnityAdsLoadError { INITIALIZE_FAILED, INVALID_ARGUMENT, NO_FILL, TIMEOUT, UNKNOWN }
    public enum UnityAdsShowError { NOT_INITIALIZED, NOT_READY, VIDEO_PLAYER_ERROR, INVALID_ARGUMENT, NO_CONNECTION, ALREADY_SHOWING, INTERNAL_ERROR, TIMEOUT, INITIALIZE_FAILED, UNKNOWN }
    public enum UnityAdsShowCompletionState { COMPLETED }

    public interface IUnityAdsInitializationListener
    {
        void OnInitializationComplete();
        void OnInitializationFailed(UnityAdsInitializationError error, string message);
    }

    public interface IUnityAdsLoadListener
    {
        void OnUnityAdsAdLoaded(string placementId);
        void OnUnityAdsFailedToLoad(string placementId, UnityAdsLoadError error, string message);
    }

    public interface IUnityAdsShowListener
    {
        void OnUnityAdsShowFailure(string placementId, UnityAdsShowError error, string message);
        void OnUnityAdsShowStart(string placementId);
        /// <summary>
        /// This stub never raises OnUnityAdsShowClick, whereas the Unity Ads SDK raises it when the
        /// player taps an ad.
        /// </summary>
        void OnUnityAdsShowClick(string placementId);
        void OnUnityAdsShowComplete(string placementId, UnityAdsShowCompletionState showCompletionState);
    }

    public static class Advertisement
    {
        static readonly HashSet<string> loaded = new HashSet<string>();
        public static bool isInitialized { get; private set; }
        public static bool isSupported => Application.platform != RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// testMode is ignored here, while in the Unity Ads SDK it asks for test ads. Only an empty
        /// game id fails.
        /// </summary>
        public static void Initialize(string gameId, bool testMode, IUnityAdsInitializationListener listener) => Engine.Later(() =>
        {
            isInitialized = !string.IsNullOrEmpty(gameId);
            if (isInitialized) listener.OnInitializationComplete();
            else listener.OnInitializationFailed(UnityAdsInitializationError.INVALID_ARGUMENT, "no game id");
        });

        public static void Load(string placementId, IUnityAdsLoadListener listener) => Engine.Later(() =>
        {
            if (!isInitialized) listener.OnUnityAdsFailedToLoad(placementId, UnityAdsLoadError.INITIALIZE_FAILED, "not initialized");
            else if (string.IsNullOrEmpty(placementId)) listener.OnUnityAdsFailedToLoad(placementId, UnityAdsLoadError.INVALID_ARGUMENT, "no placement id");
            else
            {
                loaded.Add(placementId);
                listener.OnUnityAdsAdLoaded(placementId);
            }
        });

        public static void Show(string placementId, IUnityAdsShowListener listener)
        {
            if (!loaded.Remove(placementId))
            {
                listener.OnUnityAdsShowFailure(placementId, UnityAdsShowError.NOT_READY, "not loaded");
                return;
            }
            Debug.Log("Unity Ads shows " + placementId);
            listener.OnUnityAdsShowStart(placementId);
            listener.OnUnityAdsShowComplete(placementId, UnityAdsShowCompletionState.COMPLETED);
        }

        internal static void Reset()
        {
            loaded.Clear();
            isInitialized = false;
        }
    }
}
