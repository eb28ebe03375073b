using System;
using UnityEngine;

namespace Unity.Advertisement.IosSupport.Components
{
    /// <summary>
    /// Sealed, so extend it by subscribing to sentTrackingAuthorizationRequest rather than by
    /// subclassing.
    /// </summary>
    public sealed class ContextScreenView : MonoBehaviour
    {
        public event Action sentTrackingAuthorizationRequest;

        /// <summary>
        /// Sends the tracking request, then tells the listeners that it was sent.
        /// </summary>
        public void RequestAuthorizationTracking()
        {
            ATTrackingStatusBinding.RequestAuthorizationTracking();
            sentTrackingAuthorizationRequest?.Invoke();
        }
    }
}
