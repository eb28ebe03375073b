using UnityEngine;

public class ShootBoxForEffect : MonoBehaviour
{
    public GameObject ShotEffect;
    private GameObject shotEffect;
    public GameObject ShotEffectPivot;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
            {
                // Parenting the effect to the pivot makes it follow the pivot while it plays.
                GameObject muzzle = Instantiate(ShotEffect, ShotEffectPivot.transform.position, ShotEffectPivot.transform.rotation, ShotEffectPivot.transform);
				// Each click spawns a copy, and each copy is destroyed after half a second.
				Destroy(muzzle, 0.5f);
            }
    }
}
