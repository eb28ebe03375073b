// Stand-ins for outside scripts that the game's files name and nobody serves: PauseMenu of Unity's
// standard assets (found by SceneAndURLLoader) and CFX_Demo_New, the effect pack's demo GUI, whose
// statics CFX_Demo_RotateCamera reads (set here by the host, as the GUI's zoom slider would).
using UnityEngine;

public class PauseMenu : MonoBehaviour { }

public class CFX_Demo_New : MonoBehaviour
{
    public static bool guiIsUsed, guiHasControl, distanceChanged;
    public static float currentDistance = 8;
}
