/*
 * Returns one cached logger per type, creating it through a new Log4NetLoggingService on the first
 * request.
 */
using System;
using System.Collections.Generic;

namespace Foundation.Core.Logging
{
    public static class LoggingContext
    {
        private static readonly Dictionary<Type, ILog> _loggersCache = new Dictionary<Type, ILog>();

        private static ILoggingService Manager
        {
            get { return new Log4NetLoggingService(); }
        }

        public static ILog For<T>()
        {
            // The lock makes the check and the Add one step. Otherwise two threads asking for a
            // new type could both create loggers, and the second Add would throw.
            lock (_loggersCache)
            {
                if (!_loggersCache.ContainsKey(typeof(T)))
                {
                    // Create logger
                    var logger = Manager.GetLogger(typeof(T));

                    _loggersCache.Add(typeof(T), logger);

                    return logger;
                }

                return _loggersCache[typeof(T)];
            }
        }
    }
}
