/*
 * On Awake, keeps the last active child in a private field, then deactivates the assigned menu UI
 * object.
 */
using UnityEngine;

public class MenuSceneLoader : MonoBehaviour
{
    public GameObject menuUI;

    private GameObject m_Go;

    void Awake()
    {
        for(int i = 0; i < transform.childCount; ++i)
        {
            var child = transform.GetChild(i).gameObject;
            if (child.activeSelf)
            {
                this.m_Go = child;
            }
        }
        this.menuUI.SetActive(false);
    }
}
