using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
	public class PlaceTargetWithMouse : MonoBehaviour
	{
		private void Update()
		{
		}

		/// <summary>
		/// Unity serializes both public fields, so their values come from the Inspector.
		/// </summary>
		public float surfaceOffset;

		public GameObject setTargetOn;
	}
}
