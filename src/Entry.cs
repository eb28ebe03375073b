/*
 * Empty component: its Awake runs on load but does nothing.
 */
using UnityEngine;

public class Entry : MonoBehaviour {
    private void Awake()
    {
    }
}
