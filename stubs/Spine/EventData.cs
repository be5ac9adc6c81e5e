// Stand-in for Spine's EventData (not the real plug-in): the event's name.
namespace Spine
{
    public class EventData
    {
        public string Name { get; private set; }

        public EventData(string name)
        {
            Name = name;
        }
    }
}
