/*
 * Gives the object one random rotation at Awake, drawing each Euler angle between min and max.
 */
using UnityEngine;

public class CFX_Demo_RandomDir : MonoBehaviour {
	public Vector3 min = new Vector3(1, 5, 0);
	public Vector3 max = new Vector3(3, 10, 4);
	void Awake() { transform.rotation = Quaternion.Euler(Random.Range(min.x, max.x), Random.Range(min.y, max.y), Random.Range(min.z, max.z)); }
}
