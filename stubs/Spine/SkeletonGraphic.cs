// Stand-in for Spine's SkeletonGraphic (not the real plug-in): a UI skeleton the game only shows and hides.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonGraphic : MonoBehaviour
    {
    }
}
