// Stand-in for Microsoft.AppCenter.Crashes (crash reporting service, not served here): errors are kept in memory while enabled.
namespace Microsoft.AppCenter.Crashes
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public static class Crashes
    {
        private static bool _enabled = true;

        public static ConcurrentQueue<KeyValuePair<Exception, IDictionary<string, string>>> TrackedErrors { get; } = new ConcurrentQueue<KeyValuePair<Exception, IDictionary<string, string>>>();

        /// <summary>
        /// Enabled state lives only in memory, unlike the SDK, which keeps it across app launches.
        /// </summary>
        public static Task SetEnabledAsync(bool enabled)
        {
            _enabled = enabled;
            return Task.CompletedTask;
        }

        public static Task<bool> IsEnabledAsync() => Task.FromResult(_enabled);

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            if (_enabled)
            {
                TrackedErrors.Enqueue(new KeyValuePair<Exception, IDictionary<string, string>>(exception, properties));
            }
        }
    }
}
