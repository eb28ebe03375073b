using UnityEngine;
using UnityEngine.UI;


public class CameraSwitch : MonoBehaviour
{
    // Utility class for switching between an array of objects,
    // Could be used for changing cameras or other objects in the scene.
    public GameObject[] objects;
    public Text text;

    int m_CurrentActiveObject;


    private void OnEnable()
    {
        // reset to first camera
        for (int i = 0; i < objects.Length; i++)
        {
            // Exactly one object stays active, and every entry must be non-null.
            objects[i].SetActive(i == 0);
        }
        m_CurrentActiveObject = 0;
    }


    public void NextCamera()
    {
        // Wraps to 0 after the last object. With three objects the order is 0, 1, 2, 0, and an
        // empty array keeps 0.
        int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextactiveobject);
        }
        m_CurrentActiveObject = nextactiveobject;
    }
}
