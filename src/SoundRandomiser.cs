/*
 * Plays one randomly chosen clip at a random pitch, then destroys its object after 10 seconds.
 */
using UnityEngine;

public class SoundRandomiser : MonoBehaviour
{
    public AudioSource _as;
    public AudioClip[] audioArray;
    void Awake()
    {
        // With the bounds given high to low, the pitch still falls between 0.8 and 1.
        _as.pitch = Random.Range(1f, 0.8f);
    }

    void Start()
    {
        // The integer Range excludes its upper bound, so the index always fits the array.
        _as.clip = audioArray[Random.Range(0,audioArray.Length)];
        _as.Play();
        Destroy(gameObject, 10f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
