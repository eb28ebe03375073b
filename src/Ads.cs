using UnityEngine;

/// <summary>
/// What the ad wrappers share: AMP, the MonoBehaviour that runs their timed work, handed in by each
/// wrapper as it starts.
/// </summary>
public static class Ads
{
    public static MonoBehaviour AMP { get; private set; }

    public static void SetAMP(MonoBehaviour amp)
    {
        AMP = amp;
    }
}
