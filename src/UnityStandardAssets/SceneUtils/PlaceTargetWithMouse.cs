using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
	public class PlaceTargetWithMouse : MonoBehaviour
	{
		/// <summary>
		/// A click on a surface puts setTargetOn where the mouse points, surfaceOffset off it.
		/// </summary>
		private void Update()
		{
			if (!Input.GetMouseButtonDown(0))
			{
				return;
			}
			RaycastHit hit;
			if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			{
				return;
			}
			setTargetOn.transform.position = hit.point + hit.normal * surfaceOffset;
		}

		/// <summary>
		/// Unity serializes both public fields, so their values come from the Inspector.
		/// </summary>
		public float surfaceOffset;

		public GameObject setTargetOn;
	}
}
