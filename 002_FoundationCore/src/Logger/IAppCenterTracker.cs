/*
 * Analytics and crash reporting: start with a key, switch analytics and crash logs on and off
 * separately, query each state asynchronously, and track events, handled exceptions and log
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Logger
{
    public interface IAppCenterTracker
    {
        void StartAppCenter(string key);

        #region Tracking Status
        void EnableAnalytics();

        void DisableAnalytics();

        Task<bool> IsAnalyticsEnabled();
        #endregion

        // return: true for success process, false for failure
        bool TrackEvents(string eventName, IDictionary<string, string> eventProperties = null);

        /// <summary>
        /// On both tracking methods the property dictionary is optional and defaults to null.
        /// </summary>
        void TrackHandledException(Exception exception, IDictionary<string, string> properties = null);

        void TrackEventFromLogMessage(LogMessage logMessage);

        #region Crashlog Status
        void EnableCrashLogs();

        void DisableCrashLogs();

        Task<bool> IsCrashLogsEnabled();
        #endregion
    }
}
