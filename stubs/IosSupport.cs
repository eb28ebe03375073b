// Stand-in for the device's App Tracking Transparency calls of Unity's iOS support package
// (Unity.Advertisement.IosSupport.ATTrackingStatusBinding): the status starts not determined, and
// a request answers with what the host set in answer.
namespace Unity.Advertisement.IosSupport
{
    public static class ATTrackingStatusBinding
    {
        public enum AuthorizationTrackingStatus { NOT_DETERMINED, RESTRICTED, DENIED, AUTHORIZED }

        static AuthorizationTrackingStatus status;
        /// <summary>Set by the host: what the player answers to the request.</summary>
        public static AuthorizationTrackingStatus answer = AuthorizationTrackingStatus.AUTHORIZED;

        public static AuthorizationTrackingStatus GetAuthorizationTrackingStatus() => status;

        public static void RequestAuthorizationTracking()
        {
            UnityEngine.Debug.Log("iOS asks to allow tracking: " + answer);
            status = answer;
        }

        internal static void Reset()
        {
            status = AuthorizationTrackingStatus.NOT_DETERMINED;
            answer = AuthorizationTrackingStatus.AUTHORIZED;
        }
    }
}
