using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Receives UI press and release events for the panel this script sits on.
/// </summary>
public class Rotation_Panel : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
	public bool isDragging;
	private Vector3 _rotateAngle;
	private Vector2 _lastPos;
	private PointerEventData _pointer;

	public void OnPointerDown(PointerEventData eventData)
	{
	}

	public void OnPointerUp(PointerEventData eventData)
	{
	}

	public Vector3 MY_GetAngle()
	{
        return default(Vector3);
	}
}
