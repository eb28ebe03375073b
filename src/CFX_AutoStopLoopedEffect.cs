using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour {
    /// <summary>
    /// Seconds after each enable before emission stops; particles already alive still finish.
    /// </summary>
    public float effectDuration = 2;
    private float timer = 0;

    /// <summary>
    /// Resetting on enable lets a pooled effect emit for its full time again after reactivation.
    /// </summary>
    private void OnEnable() { timer = 0; GetComponent<ParticleSystem>().enableEmission = true; }

    void Update() {
        timer += Time.deltaTime;

        if (timer >= effectDuration) {
            GetComponent<ParticleSystem>().enableEmission = false;
            return;
        }
    }
}
