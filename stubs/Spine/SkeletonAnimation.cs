// Stand-in for Spine's SkeletonAnimation (not the real plug-in): plays the animations the host defines on it, over scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        // The skeleton data: public, so Instantiate copies it to every enemy made from a prefab.
        public List<SpineClip> clips = new List<SpineClip>();

        // Per copy, never copied: made on first use, once the prefab's clips are copied in.
        Spine.AnimationState animationState;

        public Spine.AnimationState state
        {
            get
            {
                if (animationState == null)
                {
                    animationState = new Spine.AnimationState(clips);
                }
                return animationState;
            }
        }

        public Skeleton Skeleton { get; } = new Skeleton();

        // Not Spine's API: the host gives the prefab an animation, its length and its events in time order.
        public void DefineAnimation(string name, float duration, params (string name, float time)[] events)
        {
            clips.Add(new SpineClip
            {
                name = name,
                duration = duration,
                eventNames = Array.ConvertAll(events, e => e.name),
                eventTimes = Array.ConvertAll(events, e => e.time)
            });
        }

        void Update()
        {
            state.Update(Time.deltaTime);
        }
    }
}
