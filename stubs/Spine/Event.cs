// Stand-in for the Spine runtime: a named event that an animation fires while it plays.
namespace Spine
{
    public class EventData
    {
        public readonly string name;

        public EventData(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    public class Event
    {
        public Event(EventData data)
        {
            Data = data;
        }

        public EventData Data { get; private set; }
    }
}
