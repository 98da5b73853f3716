/*
 * Hands out an ILog logger for the Type passed in.
 */
using System;

namespace Foundation.Core.Logging
{
    public interface ILoggingService
    {
        ILog GetLogger(Type type);
    }
}
