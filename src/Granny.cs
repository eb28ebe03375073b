using UnityEngine;

/// <summary>
/// Granny, the first character: enabled when she is chosen. hitTorch is set while the game is
/// paused or in its settings, and cleared when it goes on.
/// </summary>
public class Granny : MonoBehaviour
{
    public bool hitTorch;
}
