/*
 * Registers the library's services into a container, copies the bootstrapper configuration into
 * the static AppData, and waits until the locator reports it is initialized before doing setup
 * that needs resolved services. There are two entry paths. Init with a configuration captures it
 * in a closure. Init without one relies on InitConfiguration having stored the configuration in
 * _bootstrapperConfiguration before the locator fires. Both paths then configure log entries, set
 * the risk-relevant debug flag and register meta information, in that order.
 */
using Foundation.Core.BusinessLayer.Bootstrapper;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HttpManager;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Logger.Configuration;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.BusinessLayer.Manager.HttpManager;
using Foundation.Core.BusinessLayer.Manager.Lifecycle;
using Foundation.Core.BusinessLayer.Manager.VersionCheck;
using Foundation.Core.BusinessLayer.MetaInformation;
using Foundation.Core.BusinessLayer.Utilities;
using Foundation.Core.Contracts;
using Foundation.Core.Internals.Parser;
using Foundation.Core.LegacyTypes;

namespace Foundation.Core
{
    internal static class FoundationBase
    {
        /// <summary>
        /// Written only by InitConfiguration and read by the parameterless
        /// SetRiskRelevantDebugViewItemFlag overload. If it is still null when the locator
        /// initializes, the flag is set to false.
        /// </summary>
        private static FoundationBootstrapperConfiguration _bootstrapperConfiguration;

        /// <summary>
        /// Registration must come first, because the deferred callback resolves
        /// ILogEntryConfigurator, IDebugViewItemService and IMetaInformationManager, which are
        /// registered here. configuration must not be null, since SetAppDataConfiguration reads its
        /// properties directly.
        /// </summary>
        public static void Init(IBasicServiceCollection serviceCollection, IBasicLocator basicLocator, FoundationBootstrapperConfiguration configuration)
        {
            RegisterDependencies(serviceCollection);
            SetAppDataConfiguration(configuration);
            HandleLocatorInitialized(basicLocator, configuration);
        }

        private static void HandleLocatorInitialized(IBasicLocator basicLocator, FoundationBootstrapperConfiguration configuration)
        {
            // The local function captures configuration, so this path does not depend on the
            // static field. It unregisters itself before doing any work, so each registration
            // performs the setup at most once.
            void OnConfiguredLocatorInitialized(IBasicLocator locator)
            {
                locator.UnregisterFromLocatorIsInitialized(OnConfiguredLocatorInitialized);
                RegisterLoggingConfiguration(locator);
                SetRiskRelevantDebugViewItemFlag(locator, configuration);
                RegisterMetaInformation(locator);
            }

            basicLocator.RegisterOnLocatorIsInitialized(OnConfiguredLocatorInitialized);
        }

        internal static void RegisterDependencies(IBasicServiceCollection serviceCollection)
        {
            serviceCollection.RegisterManySingleton<LifecycleManager>(
                typeof(ILifecycleManager),
                typeof(ILifecycleObserver)
            );
            serviceCollection.RegisterSingleton<IFirmwareVersionCheck, FirmwareVersionCheck>();
            serviceCollection.RegisterSingleton<CommandUtils>();
            serviceCollection.RegisterSingleton<IVersionCheckManager, VersionCheckManager>();
            serviceCollection.RegisterSingleton<VersionCheckResponse>();
            serviceCollection.RegisterSingleton<VersionCheckInfo>();
            serviceCollection.RegisterSingleton<IDebugViewItemService, DebugViewItemService>();
            // The full name is needed because the imported namespace
            // Foundation.Core.BusinessLayer.HttpManager has the same name as the type.
            serviceCollection.RegisterSingleton<IHttpManager, Foundation.Core.BusinessLayer.HttpManager.HttpManager>();
            serviceCollection.RegisterSingleton<ISerializationService, SerializationService>();

            serviceCollection.RegisterSingleton<IMetaInformationManager, MetaInformationManager>();
            serviceCollection.RegisterSingleton<IHiCommandQueue, HiCommandQueue>();
            serviceCollection.RegisterSingleton<IHiCommandProcessor, HiCommandProcessor>();
            serviceCollection.RegisterSingleton<IHiCommandExecutionManager, HiCommandExecutionManager>();
            serviceCollection.RegisterSingleton<IHiChannelManager, HiChannelManager>();

            serviceCollection.RegisterSingleton<ILogEntryConfigurator, LogEntryConfigurator>();
            serviceCollection.RegisterSingleton<ILogHelper, LogHelper>();

            // These two parsers use Register, while every other entry here uses a singleton
            // registration.
            serviceCollection.Register<IPlatformParser, PlatformParser>();
            serviceCollection.Register<IProgramNameLabelParser, ProgramNameLabelParser>();
            serviceCollection.RegisterManySingleton<BrandParser>(typeof(IInternalBrandParser), typeof(IBrandParser));

            serviceCollection.RegisterSingleton<IFirmwareVolumeManager, FirmwareVolumeManager>();
        }

        /// <summary>
        /// AppData is static, so these values are shared process-wide and the last caller wins.
        /// Both Init with a configuration and InitConfiguration write them.
        /// </summary>
        private static void SetAppDataConfiguration(FoundationBootstrapperConfiguration configuration)
        {
            BusinessLayer.Configuration.AppData.ApplicationContext = configuration.ApplicationContext;
            BusinessLayer.Configuration.AppData.ActivityContext = configuration.ActivityContext;
            BusinessLayer.Configuration.AppData.AppIcon = configuration.AppIcon;
            BusinessLayer.Configuration.AppData.OperatingSystem = configuration.OperatingSystem;
            BusinessLayer.Configuration.AppData.Brand = configuration.Brand;
        }

        /// <summary>
        /// Adds one entry for each of seven log message types, keyed by the enum name. Each entry
        /// gets a six-digit hex string and true.
        /// </summary>
        private static void RegisterLoggingConfiguration(IBasicLocator locator)
        {
            var logEntryConfiguration = locator.Resolve<ILogEntryConfigurator>();
            logEntryConfiguration.CreateEntry(new LogEntryConfiguration(LogMessageType.Log.ToString(), "3F51B5", true));
            logEntryConfiguration.CreateEntry(new LogEntryConfiguration(LogMessageType.CriticalError.ToString(), "F44336", true));
            logEntryConfiguration.CreateEntry(new LogEntryConfiguration(LogMessageType.Error.ToString(), "FF9800", true));
            logEntryConfiguration.CreateEntry(new LogEntryConfiguration(LogMessageType.Warning.ToString(), "FFEB3B", true));
            logEntryConfiguration.CreateEntry(new LogEntryConfiguration(LogMessageType.Exception.ToString(), "FF5722", true));
            logEntryConfiguration.CreateEntry(new LogEntryConfiguration(LogMessageType.TestAutomation.ToString(), "238748", true));
            logEntryConfiguration.CreateEntry(new LogEntryConfiguration(LogMessageType.None.ToString(), "808080", true));
        }

        private static void SetRiskRelevantDebugViewItemFlag(IBasicLocator locator, FoundationBootstrapperConfiguration foundationBootstrapperConfiguration)
        {
            var debugViewItemService = locator.Resolve<IDebugViewItemService>();
            // The null-conditional and ?? make a null configuration produce false here instead of
            // throwing.
            debugViewItemService.ShowRiskRelevantDebugViewItems = foundationBootstrapperConfiguration?.ShouldShowRiskRelevantDebugItems ?? false;
        }

        private static void RegisterMetaInformation(IBasicLocator locator)
        {
            var metaInformationManager = locator.Resolve<IMetaInformationManager>();
            // The meta information is built from FoundationBase's own type, not from any caller's
            // type.
            var metaInformationData = MetaInformationData.FromType(typeof(FoundationBase));
            metaInformationManager.RegisterInformation(metaInformationData);
        }

        /// <summary>
        /// AppData is not written on this path. InitConfiguration must supply it, and must run
        /// before the locator signals initialization, or the flag falls back to false.
        /// </summary>
        public static void Init(IBasicServiceCollection serviceCollection, IBasicLocator basicLocator)
        {
            RegisterDependencies(serviceCollection);
            HandleLocatorInitialized(basicLocator);
        }

        /// <summary>
        /// Stores configuration for the deferred debug flag and writes AppData immediately.
        /// </summary>
        public static void InitConfiguration(FoundationBootstrapperConfiguration configuration)
        {
            _bootstrapperConfiguration = configuration;
            SetAppDataConfiguration(configuration);
        }

        private static void SetRiskRelevantDebugViewItemFlag(IBasicLocator locator)
        {
            var debugViewItemService = locator.Resolve<IDebugViewItemService>();
            debugViewItemService.ShowRiskRelevantDebugViewItems = _bootstrapperConfiguration?.ShouldShowRiskRelevantDebugItems ?? false;
        }

        private static void HandleLocatorInitialized(IBasicLocator basicLocator)
        {
            basicLocator.RegisterOnLocatorIsInitialized(OnLocatorInitialized);
        }

        /// <summary>
        /// Does the same steps as the closure in the configured path, but takes the flag from
        /// _bootstrapperConfiguration. It unregisters first so a later notification does not repeat
        /// the setup.
        /// </summary>
        private static void OnLocatorInitialized(IBasicLocator locator)
        {
            locator.UnregisterFromLocatorIsInitialized(OnLocatorInitialized);
            RegisterLoggingConfiguration(locator);
            SetRiskRelevantDebugViewItemFlag(locator);
            RegisterMetaInformation(locator);
        }
    }
}
