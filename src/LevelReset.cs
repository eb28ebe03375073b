using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelReset : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Clicks arrive only through an EventSystem; one reloads the active scene.
    /// </summary>
    public void OnPointerClick(PointerEventData data)
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
