// Stand-in for Spine's TrackEntry (not the real plug-in): one playing animation and how far it has run.
namespace Spine
{
    public class TrackEntry
    {
        internal SpineClip clip;
        internal bool loop;
        internal float time;
        internal int nextEvent;
    }
}
