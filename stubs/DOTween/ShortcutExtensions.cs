// Stand-in for DOTween's shortcut extensions (not the real plug-in): the DO* calls the game makes.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Each shortcut keeps the start value and gives Tweener a callback that moves linearly,
    /// landing exactly on the end value at p 1. DOTween itself eases with OutQuad by default.
    /// DOJumpAnchorPos here ignores snapping.
    /// </summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return new Tweener(target, duration, p => target.position = p < 1f ? from + (endValue - from) * p : endValue);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float from = target.color.a;
            return new Tweener(target, duration, p =>
            {
                Color c = target.color;
                c.a = Lerp(from, endValue, p);
                target.color = c;
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = target.alpha;
            return new Tweener(target, duration, p => target.alpha = Lerp(from, endValue, p));
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            float from = target.volume;
            return new Tweener(target, duration, p => target.volume = Lerp(from, endValue, p));
        }

        // Moves to endValue while hopping numJumps times, each jumpPower high (the game never snaps).
        public static Tweener DOJumpAnchorPos(this RectTransform target, Vector2 endValue, float jumpPower, int numJumps, float duration, bool snapping)
        {
            Vector2 from = target.anchoredPosition;
            return new Tweener(target, duration, p =>
            {
                Vector2 v = endValue;
                if (p < 1f)
                {
                    v = from + (endValue - from) * p;
                    v.y += jumpPower * Mathf.Abs(Mathf.Sin(Mathf.PI * p * numJumps));
                }
                target.anchoredPosition = v;
            });
        }

        // Stops target's tweens without completing them; how many were stopped.
        public static int DOKill(this Component target)
        {
            return DOTweenRunner.Kill(target);
        }

        static float Lerp(float from, float to, float p)
        {
            return p < 1f ? from + (to - from) * p : to;
        }
    }
}
