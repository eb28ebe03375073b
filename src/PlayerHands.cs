/*
 * Each frame, smoothly turns this object toward Target, about the vertical axis only.
 */
using UnityEngine;

public class PlayerHands : MonoBehaviour
{
    [SerializeField]
    private Transform Target;
    public GameObject Player;
    public float RotationalDamp;

    void Start()
    {
        
    }

    void Update()
    {
        Vector3 dir = Target.position - Player.transform.position;
        // Zeroing y keeps the turn flat, so the object yaws but never pitches.
        dir.y = 0;
        
        transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(dir),
        RotationalDamp * Time.deltaTime);
    }
}
