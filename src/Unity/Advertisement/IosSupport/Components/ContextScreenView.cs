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

        public void RequestAuthorizationTracking() { }
    }
}
