/*
 * Creates log4net-backed loggers. Before each logger is fetched, it reconfigures log4net from the
 * XML text held in the LoggingConfiguration resource.
 */
using System.IO;
using System.Text;

using Foundation.Core.Properties;
using Foundation.Core.Utilities;

namespace Foundation.Core.Logging
{
    public class Log4NetLoggingService : ILoggingService
    {
        public ILog GetLogger(System.Type type)
        {
            // Runs on every call, but LoggingContext's cache limits it to once per logged type.
            this.Configure();

            var nativeLogger = log4net.LogManager.GetLogger(type);

            return new Log4NetWrapper(nativeLogger);
        }

        private void Configure()
        {
            var configurationBytes = Encoding.UTF8.GetBytes(Resources.LoggingConfiguration);
            var memoryStream = new MemoryStream(configurationBytes);

            log4net.Config.XmlConfigurator.Configure(memoryStream);
        }
    }
}
