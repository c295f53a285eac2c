// Stand-in for the Tealium Xamarin SDK: the types the core names. Analytics are not rebuilt: an
// instance records the views and events it is sent and lets the app go on.
using System.Collections.Generic;

namespace Tealium
{
    public interface ITealiumInstanceFactory
    {
        /// <summary>
        /// A platform factory needs no code of its own: every instance records what it is sent.
        /// </summary>
        ITealium CreateInstance() => new TealiumInstance();
    }

    public interface ITealium
    {
        void TrackView(string viewName, IDictionary<string, object> data);
        void TrackEvent(string eventName, IDictionary<string, object> data);
    }

    public class TealiumInstance : ITealium
    {
        public List<(string Kind, string Name, IDictionary<string, object> Data)> Sent { get; } =
            new List<(string Kind, string Name, IDictionary<string, object> Data)>();

        public void TrackView(string viewName, IDictionary<string, object> data) => Sent.Add(("view", viewName, data));

        public void TrackEvent(string eventName, IDictionary<string, object> data) => Sent.Add(("event", eventName, data));
    }
}
