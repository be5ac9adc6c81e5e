// Stand-in for Camera Filter Pack's CameraFilterPack_TV_BrokenGlass (not the real plug-in): the broken-screen look, on while enabled; draws nothing here.
using UnityEngine;

public class CameraFilterPack_TV_BrokenGlass : MonoBehaviour
{
}
