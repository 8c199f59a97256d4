// Stand-in of the analytics service written for this project: it records the events it is given instead of sending them.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        private static readonly List<KeyValuePair<string, IDictionary<string, string>>> events = new List<KeyValuePair<string, IDictionary<string, string>>>();

        public static bool Enabled { get; private set; }

        public static IList<KeyValuePair<string, IDictionary<string, string>>> TrackedEvents
        {
            get
            {
                lock (events)
                {
                    return events.ToList();
                }
            }
        }

        public static Task SetEnabledAsync(bool enabled)
        {
            Enabled = enabled;
            return Task.CompletedTask;
        }

        public static void TrackEvent(string name, IDictionary<string, string> properties)
        {
            lock (events)
            {
                // A null properties dictionary throws here when it is copied, unlike App Center,
                // where event properties are optional and may be null.
                events.Add(new KeyValuePair<string, IDictionary<string, string>>(name, new Dictionary<string, string>(properties)));
            }
        }
    }
}
