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

        private void Start() { }
    }
}
