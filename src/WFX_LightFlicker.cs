using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Add this script to a light and it will flicker the light for added realism

[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour {
	// Time it takes for the light to turn off then back on
	// Don't set it higher then 1.0f
	public float time = 0.1f;
	
	private float timer;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(Flicker());
	}
	
	/// <summary>
	/// Waits `time` seconds of frame time, toggles the light, then restarts itself. With 0.1, a
	/// full off-and-on cycle takes about 0.2 s.
	/// </summary>
	IEnumerator Flicker() {
		timer = time;
		while(timer > 0){
			timer -= Time.deltaTime;
			yield return null;
		}
		
		GetComponent<Light>().enabled = !GetComponent<Light>().enabled;
		
		StartCoroutine(Flicker());
	}
}
