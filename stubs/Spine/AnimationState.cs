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

        // The files use track 0 only: a new animation replaces the playing one at once. One the
        // skeleton does not define has no events to raise.
        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            SpineClip clip = clips.Find(c => c.name == animationName);
            current = clip == null ? null : new TrackEntry { clip = clip, loop = loop };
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
            entry.time += delta;
            SpineClip clip = entry.clip;
            while (current == entry)
            {
                int i = entry.nextEvent;
                if (i < clip.eventTimes.Length && clip.eventTimes[i] <= entry.time)
                {
                    entry.nextEvent++;
                    if (Event != null)
                    {
                        Event(entry, new Spine.Event(new EventData(clip.eventNames[i])));
                    }
                }
                else if (entry.loop && entry.time >= clip.duration)
                {
                    entry.time -= clip.duration;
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
