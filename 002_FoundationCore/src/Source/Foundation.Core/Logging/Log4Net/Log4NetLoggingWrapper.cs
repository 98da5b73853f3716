/*
 * Adapts a log4net logger to the framework's ILog interface. Every level check and logging call is
 * forwarded unchanged to the wrapped logger, so levels, appenders and output format all come from
 * log4net's configuration.
 */
using System;
using Foundation.Core.Utilities;

namespace Foundation.Core.Logging
{
    public class Log4NetWrapper : ILog
    {
        /// <summary>
        /// Exposes the wrapped logger directly. Calls made on it bypass this wrapper.
        /// </summary>
        public log4net.ILog NativeLog { get; private set; }

        public Log4NetWrapper(log4net.ILog log)
        {
            // A null logger fails here with ArgumentNullException rather than at the first logging
            // call.
            Contract.Requires<ArgumentNullException>(log != null);

            NativeLog = log;
        }

        #region Properties
        /// <summary>
        /// Each Is...Enabled flag reads the logger's effective level, so callers can skip building
        /// costly messages when that level is off.
        /// </summary>
        public bool IsDebugEnabled
        {
            get { return NativeLog.IsDebugEnabled; }
        }

        public bool IsInfoEnabled
        {
            get { return NativeLog.IsInfoEnabled; }
        }

        public bool IsWarnEnabled
        {
            get { return NativeLog.IsWarnEnabled; }
        }

        public bool IsErrorEnabled
        {
            get { return NativeLog.IsErrorEnabled; }
        }

        public bool IsFatalEnabled
        {
            get { return NativeLog.IsFatalEnabled; }
        }
        #endregion

        #region Methods
        public void Debug(object message)
        {
            NativeLog.Debug(message);
        }

        /// <summary>
        /// Passing the exception separately, rather than inside the message, lets log4net's layout
        /// render it on its own.
        /// </summary>
        public void Debug(object message, Exception exception)
        {
            NativeLog.Debug(message, exception);
        }

        /// <summary>
        /// The format string and arguments reach log4net unformatted, and log4net applies
        /// String.Format-style substitution.
        /// </summary>
        public void DebugFormat(string format, params object[] args)
        {
            NativeLog.DebugFormat(format, args);
        }

        /// <summary>
        /// The provider decides culture-specific formatting of the arguments, for example decimal
        /// separators and date layout.
        /// </summary>
        public void DebugFormat(IFormatProvider provider, string format, params object[] args)
        {
            NativeLog.DebugFormat(provider, format, args);
        }

        public void Info(object message)
        {
            NativeLog.Info(message);
        }

        public void Info(object message, Exception exception)
        {
            NativeLog.Info(message, exception);
        }

        public void InfoFormat(string format, params object[] args)
        {
            NativeLog.InfoFormat(format, args);
        }

        public void InfoFormat(IFormatProvider provider, string format, params object[] args)
        {
            NativeLog.InfoFormat(provider, format, args);
        }

        /// <summary>
        /// Warn sits between Info and Error in log4net's level order, so a threshold of Error
        /// suppresses these calls.
        /// </summary>
        public void Warn(object message)
        {
            NativeLog.Warn(message);
        }

        public void Warn(object message, Exception exception)
        {
            NativeLog.Warn(message, exception);
        }

        public void WarnFormat(string format, params object[] args)
        {
            NativeLog.WarnFormat(format, args);
        }

        public void WarnFormat(IFormatProvider provider, string format, params object[] args)
        {
            NativeLog.WarnFormat(provider, format, args);
        }

        public void Error(object message)
        {
            NativeLog.Error(message);
        }

        public void Error(object message, Exception exception)
        {
            NativeLog.Error(message, exception);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            NativeLog.ErrorFormat(format, args);
        }

        public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
        {
            NativeLog.ErrorFormat(provider, format, args);
        }

        /// <summary>
        /// Fatal is the highest of the five levels exposed here. Whether it is written still
        /// depends on the configured threshold.
        /// </summary>
        public void Fatal(object message)
        {
            NativeLog.Fatal(message);
        }

        public void Fatal(object message, Exception exception)
        {
            NativeLog.Fatal(message, exception);
        }

        public void FatalFormat(string format, params object[] args)
        {
            NativeLog.FatalFormat(format, args);
        }

        public void FatalFormat(IFormatProvider provider, string format, params object[] args)
        {
            NativeLog.FatalFormat(provider, format, args);
        }
        #endregion
    }
}
