// Stand-in for DOTween's Tweener (not the real plug-in): one value eased from start to end over scaled time.
using System;

namespace DG.Tweening
{
    public class Tweener
    {
        internal UnityEngine.Object target;
        // Set by DOKill: the tween stops without completing.
        internal bool killed;
        float duration;
        float elapsed;
        Action<float> apply;
        Ease ease = Ease.OutQuad;
        Action onComplete;

        // apply gets the eased progress 0..1 and sets the value; 1 means the end value.
        internal Tweener(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            DOTweenRunner.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        // Advances by dt; false once finished or its target is destroyed.
        internal bool Step(float dt)
        {
            if (target == null || killed)
            {
                return false;
            }
            elapsed += dt;
            float t = elapsed >= duration ? 1f : elapsed / duration;
            apply(Eased(t));
            if (t < 1f)
            {
                return true;
            }
            if (onComplete != null)
            {
                onComplete();
            }
            return false;
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.InOutQuad:
                    return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                case Ease.OutQuad:
                    return t * (2f - t);
                default:
                    return t;
            }
        }
    }
}
