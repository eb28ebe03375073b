/*
 * Moves the object along a direction fixed at Start, down when gravity is set and forward
 * otherwise, and spins it, both scaled by speed per second.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour {
	public float speed = 4.0f;
	public Vector3 rotation;
	public Vector3 axis = new Vector3(0, -1, 0);
	public bool gravity = false;

	private Vector3 dir;

	void Start () { dir = gravity? -transform.up : transform.forward; }
	void Update () {
		transform.position += dir * (speed * Time.deltaTime);
		transform.Rotate(rotation * (speed * Time.deltaTime), Space.Self);
		if (gravity)
			transform.Rotate(axis * (speed * Time.deltaTime), Space.Self);

	}
}
