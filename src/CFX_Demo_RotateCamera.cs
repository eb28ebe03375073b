/*
 * Orbits the camera around rotationCenter while the left button is held and the demo GUI is idle,
 * and repositions it whenever the zoom distance changes.
 */
using UnityEngine;

public class CFX_Demo_RotateCamera : MonoBehaviour {
    public float speed = 1;
    public Transform rotationCenter;
    public static bool rotating = false;

    void Update() {
        // rotate while mouse button is down (look around)
        if (Input.GetMouseButton(0) && !CFX_Demo_New.guiIsUsed && !CFX_Demo_New.guiHasControl) {
            rotating = true;
            float rotX = Input.GetAxis("Mouse X") * speed;
            float rotY = Input.GetAxis("Mouse Y") * speed;
            transform.RotateAround(rotationCenter.position, Vector3.up, rotX);
            transform.RotateAround(rotationCenter.position, transform.right, -rotY);
            
        } else {
            rotating = false;
        }
        // when zoom slider changed, reposition the camera
        if (CFX_Demo_New.distanceChanged) {
            // Clearing the flag makes this run once per change. The camera is reset onto the
            // center, then moved currentDistance back along its own Z axis.
            CFX_Demo_New.distanceChanged = false;
            transform.position = rotationCenter.position;
            transform.rotation = rotationCenter.rotation;
            transform.Translate(new Vector3(0, 0, -CFX_Demo_New.currentDistance));
        }
    }
}
