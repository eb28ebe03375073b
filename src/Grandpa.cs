using UnityEngine;

/// <summary>
/// Grandpa, the second character: enabled when he is chosen.
/// </summary>
public class Grandpa : MonoBehaviour
{
}
