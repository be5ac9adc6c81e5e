// Stand-in for DOTween's hidden updater (not the real plug-in): steps every live tween each frame over scaled time.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenRunner : MonoBehaviour
    {
        static DOTweenRunner instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        // Made on the first tween, and again after Engine.Reset destroyed it.
        internal static void Add(Tweener tween)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenRunner>();
            }
            instance.tweens.Add(tween);
        }

        // DOKill's work: target's live tweens stop, and their OnComplete never runs.
        internal static int Kill(Object target)
        {
            if (instance == null)
            {
                return 0;
            }
            List<Tweener> found = instance.tweens.FindAll(t => t.target == target);
            foreach (Tweener tween in found)
            {
                tween.killed = true;
                instance.tweens.Remove(tween);
            }
            return found.Count;
        }

        void Update()
        {
            // A copy, so tweens started by an OnComplete join the list safely.
            foreach (Tweener tween in tweens.ToArray())
            {
                if (!tween.Step(Time.deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }
}
