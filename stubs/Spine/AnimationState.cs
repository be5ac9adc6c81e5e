// Stand-in for Spine's AnimationState (not the real plug-in): plays one animation at a time and raises its events at their times.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Spine.Event e);

        public event TrackEntryEventDelegate Event;

        readonly List<SpineClip> clips;
        TrackEntry current;

        internal AnimationState(List<SpineClip> clips)
        {
            this.clips = clips;
        }

        // The entry playing now (the files use track 0 only).
        public TrackEntry GetCurrent(int trackIndex)
        {
            return current;
        }

        // The files use track 0 only: a new animation replaces the playing one at once. A name
        // the skeleton does not define plays as a 1 s animation without events.
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            SpineClip clip = clips.Find(c => c.name == animationName);
            if (clip == null)
            {
                clip = new SpineClip { name = animationName, duration = 1f };
            }
            current = new TrackEntry { clip = clip, Loop = loop };
            return current;
        }

        // Raises each event once its time is reached; a looping animation starts over at its end
        // and raises them again. A handler that sets another animation ends this one.
        internal void Update(float delta)
        {
            TrackEntry entry = current;
            if (entry == null)
            {
                return;
            }
            entry.TrackTime += delta;
            SpineClip clip = entry.clip;
            while (current == entry)
            {
                int i = entry.nextEvent;
                if (i < clip.eventTimes.Length && clip.eventTimes[i] <= entry.TrackTime)
                {
                    entry.nextEvent++;
                    if (Event != null)
                    {
                        Event(entry, new Spine.Event(new EventData(clip.eventNames[i]), clip.eventTimes[i]));
                    }
                }
                else if (entry.Loop && clip.duration > 0f && entry.TrackTime >= clip.duration)
                {
                    entry.TrackTime -= clip.duration;
                    entry.nextEvent = 0;
                }
                else
                {
                    return;
                }
            }
        }
    }
}
