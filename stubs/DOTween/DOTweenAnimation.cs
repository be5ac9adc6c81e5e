// Stand-in for DOTween's DOTweenAnimation (not the real plug-in): its tweens are set in the editor, which the stand-in has none of.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        // No editor-made tweens exist here, so no id matches and nothing plays.
        public void DOPlayById(string id)
        {
        }
    }
}
