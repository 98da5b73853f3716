// Stand-in for Microsoft.AppCenter.Analytics (analytics service, not served here): events are kept in memory while enabled.
namespace Microsoft.AppCenter.Analytics
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public static class Analytics
    {
        private static bool _enabled = true;

        public static ConcurrentQueue<KeyValuePair<string, IDictionary<string, string>>> TrackedEvents { get; } = new ConcurrentQueue<KeyValuePair<string, IDictionary<string, string>>>();

        public static Task SetEnabledAsync(bool enabled)
        {
            _enabled = enabled;
            return Task.CompletedTask;
        }

        public static Task<bool> IsEnabledAsync() => Task.FromResult(_enabled);

        /// <summary>
        /// Queues events even before AppCenter.Start, unlike the SDK, which drops them until the
        /// service starts.
        /// </summary>
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (_enabled)
            {
                TrackedEvents.Enqueue(new KeyValuePair<string, IDictionary<string, string>>(name, properties));
            }
        }
    }
}
