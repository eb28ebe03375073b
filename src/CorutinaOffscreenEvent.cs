using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an action once, after a delay, on the game's frame loop. Created with new, it has no
/// GameObject of its own: the coroutine runs on the wrapper that Ads.SetAMP handed in.
/// </summary>
public class CorutinaOffscreenEvent
{
    public void anotherCorrutine(double seconds, Action action)
    {
        Ads.AMP.StartCoroutine(_Wait(seconds, action));
    }

    private IEnumerator _Wait(double seconds, Action action)
    {
        yield return new WaitForSeconds((float)seconds);
        action();
    }
}
