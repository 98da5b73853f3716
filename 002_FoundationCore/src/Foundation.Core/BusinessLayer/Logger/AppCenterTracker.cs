/*
 * Wraps the App Center SDK: it starts the SDK with the Analytics and Crashes services, turns each
 * service on or off, queries its state, and sends events and errors. The string-based TrackEvents
 * overload checks the event name and properties against length limits before sending. The event
 * methods and TrackHandledException also copy the event name or exception text to the file log
 * through the injected logger.
 */
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Logger
{
    public class AppCenterTracker : IAppCenterTracker
    {
        private const string LogTag = "AppCenter";

        private readonly ILogger _logger;

        public AppCenterTracker(ILogger logger)
        {
            _logger = logger;
        }

        public void StartAppCenter(string key)
        {
            // A null or empty key skips startup, and nothing tells the caller.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            AppCenter.Start(key, typeof(Analytics), typeof(Crashes));
        }

        public void EnableAnalytics()
        {
            // The returned task is not awaited, so the call returns without waiting for the
            // setting to be applied.
            Analytics.SetEnabledAsync(true);
        }

        public void DisableAnalytics()
        {
            Analytics.SetEnabledAsync(false);
        }

        public async Task<bool> IsAnalyticsEnabled()
        {
            return await Analytics.IsEnabledAsync();
        }

        public void EnableCrashLogs()
        {
            Crashes.SetEnabledAsync(true);
        }

        public void DisableCrashLogs()
        {
            Crashes.SetEnabledAsync(false);
        }

        public async Task<bool> IsCrashLogsEnabled()
        {
            return await Crashes.IsEnabledAsync();
        }

        public bool TrackEvents(string eventName, IDictionary<string, string> eventProperties = null)
        {
            //Max event name and attribute key length is 256 character
            if (string.IsNullOrEmpty(eventName) || eventName.Length >= 256)
            {
                // Names of 256 characters or more are rejected without logging, so the longest
                // accepted name has 255 characters.
                return false;
            }

            if (eventProperties != null)
            {
                //Max event attribute value length is 125 character
                if (eventProperties.Any(item => item.Key.Length >= 125 || item.Value.Length >= 125))
                {
                    return false;
                }
            }

            _logger.File(LogTag, eventName);

            Analytics.TrackEvent(eventName, eventProperties);

            return true;
        }

        public bool TrackEvents(Exception exception)
        {
            // Unlike the string overload, this one applies no length checks and always reports
            // true.
            var eventProperties = new Dictionary<string, string>
            {
                {"Exception Message", exception.Message},
                {"Exception StackTrace", exception.StackTrace}
            };
            _logger.File(LogTag, " Handled exception Message :" + exception.Message + " HandledExcpetion Stcak trace :" + exception.StackTrace);
            Analytics.TrackEvent("Handled exception", eventProperties);

            return true;
        }

        public void TrackCrashLogs(Exception exception, IDictionary<string, string> trackingData = null)
        {
            Crashes.TrackError(exception, trackingData);
        }

        public void TrackHandledException(Exception exception, IDictionary<string, string> properties = null)
        {
            _logger?.File(LogTag, " Handled exception Message :" + exception.Message);
            Crashes.TrackError(exception, properties);
        }

        public void TrackEventFromLogMessage(LogMessage logMessage)
        {
            // The content is cut to its first 124 characters so it passes the value limit in
            // TrackEvents; for example, a 300-character message is sent as 124 characters. The
            // event name is the name of the message type, and the bool result is ignored.
            var content = logMessage.Content ?? string.Empty;
            TrackEvents(logMessage.Type.ToString(), new Dictionary<string, string>
            {
                {"Content", content.Length >= 125 ? content.Substring(0, 124) : content}
            });
        }
    }
}
