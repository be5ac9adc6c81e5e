// Stand-in for Spine's Event (not the real plug-in): one fired animation event.
namespace Spine
{
    public class Event
    {
        public EventData Data { get; private set; }

        public Event(EventData data)
        {
            Data = data;
        }
    }
}
