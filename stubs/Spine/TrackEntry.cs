// Stand-in for Spine's TrackEntry (not the real plug-in): one playing animation and how far it has run.
namespace Spine
{
    public class TrackEntry
    {
        public bool Loop;
        public float TrackTime;
        internal SpineClip clip;
        internal int nextEvent;

        public string AnimationName
        {
            get { return clip.name; }
        }
    }
}
