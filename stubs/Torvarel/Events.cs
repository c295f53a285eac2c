// Stand-in for the Java types com.torvarel.core.events.EventTrigger (with its Companion) and com.torvarel.core.messaging.MessengerService.
using java.util;

namespace com.torvarel.core.events
{
    public interface EventTrigger
    {
        string getEventName();

        public static readonly Companion Companion_ = new Companion();

        public sealed class Companion
        {
            // A trigger for the timed event eventName, started by the event startEvent and stopped by stopEvent.
            public EventTrigger forEventName(string startEvent, string stopEvent, string eventName) => new StartStop(startEvent, stopEvent, eventName);
        }

        sealed class StartStop : EventTrigger
        {
            readonly string startEvent, stopEvent, eventName;

            public StartStop(string startEvent, string stopEvent, string eventName)
            {
                this.startEvent = startEvent;
                this.stopEvent = stopEvent;
                this.eventName = eventName;
            }

            public string getEventName() => eventName;
        }
    }
}

namespace com.torvarel.core.messaging
{
    // Keeps its listeners, each once.
    public sealed class MessengerService
    {
        readonly List listeners = new ArrayList();

        public void subscribe(object listener)
        {
            if (!listeners.Contains(listener))
                listeners.Add(listener);
        }

        public void unsubscribe(object listener) => listeners.Remove(listener);
    }
}
