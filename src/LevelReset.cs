using UnityEngine;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Clicks arrive only through an EventSystem, and this body ignores them.
    /// </summary>
    public void OnPointerClick(PointerEventData data)
    {
    }
}
