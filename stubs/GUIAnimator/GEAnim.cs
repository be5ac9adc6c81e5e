// Stand-in for GUI Animator's GEAnim (not the real plug-in): the slide in/out is only looks; the forms show and hide themselves.
using UnityEngine;

public class GEAnim : MonoBehaviour
{
    public void MoveIn(eGUIMove move)
    {
    }

    public void MoveOut(eGUIMove move)
    {
    }
}
