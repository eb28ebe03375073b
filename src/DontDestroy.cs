using UnityEngine;

/// <summary>
/// All three callbacks are empty, so attaching this changes nothing.
/// </summary>
public class DontDestroy : MonoBehaviour
{
    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
