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
		isDragging = true;
		_pointer = eventData;
		_lastPos = eventData.position;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		isDragging = false;
		_pointer = null;
	}

	/// <summary>
	/// The turn that the drag made since the last call: how far the pointer moved, x across and
	/// y up; nothing when not dragging.
	/// </summary>
	public Vector3 MY_GetAngle()
	{
		if (!isDragging)
		{
			return Vector3.zero;
		}
		_rotateAngle = _pointer.position - _lastPos;
		_lastPos = _pointer.position;
		return _rotateAngle;
	}
}
