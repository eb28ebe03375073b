/*
 * Loads a scene by name or opens a URL on request.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour {

    private PauseMenu m_PauseMenu;

    private void Awake()
    {
        m_PauseMenu = FindObjectOfType<PauseMenu>();
    }

    public void SceneLoad(string sceneName)
    {
        // Time scale is global and survives scene loads, so it is reset to normal first.
        Time.timeScale = 1;
        SceneManager.LoadScene(sceneName);
    }

    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
