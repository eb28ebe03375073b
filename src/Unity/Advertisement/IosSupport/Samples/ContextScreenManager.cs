using Unity.Advertisement.IosSupport.Components;
using UnityEngine;

namespace Unity.Advertisement.IosSupport.Samples
{
    public class ContextScreenManager : MonoBehaviour
    {
        /// <summary>
        /// Typed as ContextScreenView, so the Inspector only accepts an object that carries that
        /// component.
        /// </summary>
        public ContextScreenView contextScreenPrefab;

        /// <summary>
        /// On iPhone, while the player has not answered the tracking request, the context screen
        /// shows before it and goes away once the request is sent.
        /// </summary>
        private void Start()
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer &&
                ATTrackingStatusBinding.GetAuthorizationTrackingStatus() == ATTrackingStatusBinding.AuthorizationTrackingStatus.NOT_DETERMINED)
            {
                ContextScreenView contextScreen = Instantiate(contextScreenPrefab);
                contextScreen.sentTrackingAuthorizationRequest += () => Destroy(contextScreen.gameObject);
            }
        }
    }
}
