/*
 * Starts the library through FoundationCore.Start with a client bootstrapper. The bootstrapper
 * registers its own log sink, connectivity, HTTP handler, app utilities and demo-backed settings.
 * The test then checks that Start sets both static locators, resolves the built-in services, calls
 * the legacy registration hook once, sets up log entries and debug items, and sends Log.Message
 * output to the client's sink.
 */
using Foundation.Core.BusinessLayer.Bootstrapper;
using Foundation.Core.BusinessLayer.DBManager;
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
using Foundation.Core.BusinessLayer.ServiceLocator;
using Foundation.Core.BusinessLayer.Utilities;
using Foundation.Core.Contracts;
using Foundation.Core.DataAccessLayer;
using Foundation.Core.LegacyTypes;
using Foundation.Core.Tests.Http;
using Xunit;

namespace Foundation.Core.Tests.Start
{
    /// <summary>
    /// Start sets static locators, so tests in this collection must not run in parallel.
    /// </summary>
    [CollectionDefinition("Start", DisableParallelization = true)]
    public class StartCollection
    {
    }

    [Collection("Start")]
    public class FoundationCoreTests
    {
        /// <summary>
        /// One object serves as both the console log and the file log, so every message ends up in
        /// Lines.
        /// </summary>
        private class Sink : IConsoleLog, IFileLog
        {
            public readonly List<string> Lines = new List<string>();
            public void InitializeLogger(bool isAlphaBuild) { }
            public void InitializeFileLogger(bool isAlphaBuild, string logFilePath = null) { }
            public void Log(string logTag, string logMessage) => Lines.Add(logMessage);
            public string GetFileLogs() => string.Join("\n", Lines);
            public bool ClearFileLogs() => true;
        }

        /// <summary>
        /// Overrides both registration hooks. The legacy hook only counts how often it is called.
        /// </summary>
        private class ClientBootstrapper : FoundationBootstrapperBase
        {
            public readonly Sink Sink = new Sink();
            public int LegacyRegistrations;

            public override void RegisterFoundationClasses(ILocator locator) => LegacyRegistrations++;

            public override void RegisterFoundationClasses(IBasicServiceCollection serviceCollection, IBasicLocator locator)
            {
                serviceCollection.RegisterInstance<IConsoleLog>(Sink);
                serviceCollection.RegisterInstance<IFileLog>(Sink);
                serviceCollection.RegisterInstance<IConnectivityManager>(new HttpRig.Connectivity());
                serviceCollection.RegisterSingleton<IHttpMessageHandlerService, HttpRig.HandlerService>();
                // The settings repository resolves to the in-memory demo repository, so no
                // database is needed. The demo repository is also registered under its own type
                // for the manager's second constructor argument.
                serviceCollection.RegisterSingleton<IFoundationConfigurationRepository, FoundationConfigurationDemoRepository>();
                serviceCollection.RegisterSingleton<FoundationConfigurationDemoRepository>();
                serviceCollection.RegisterSingleton<IFoundationConfigurationManager, FoundationConfigurationManager>();
                serviceCollection.RegisterSingleton<ApplicationUtilsBase, HttpRig.AppUtils>();
            }
        }

        [Fact]
        public void StartsTheLibraryFromTheClientsBootstrapper()
        {
            var bootstrapper = new ClientBootstrapper();

            // Start builds the container from the bootstrapper and the configuration, logging to
            // the console channel.
            var locator = FoundationCore.Start(bootstrapper, new FoundationBootstrapperConfiguration { ShouldShowRiskRelevantDebugItems = true }, LogChannels.Console);

            // The returned locator is also installed as both static locators.
            Assert.Same(locator, Locator.Current);
            Assert.Same(locator, BasicLocator.CurrentBasic);
            // Lifecycle manager and observer resolve to one instance, and so do the two brand
            // parser interfaces.
            Assert.Same(locator.Resolve<ILifecycleManager>(), locator.Resolve<ILifecycleObserver>());
            Assert.Same(locator.Resolve<IBrandParser>(), locator.Resolve<IInternalBrandParser>());
            // Each method group becomes a Func<object>, so every listed service is resolved and
            // checked inside one loop.
            foreach (var resolve in new Func<object>[]
            {
                locator.Resolve<IFirmwareVersionCheck>, locator.Resolve<CommandUtils>, locator.Resolve<IVersionCheckManager>,
                locator.Resolve<VersionCheckResponse>, locator.Resolve<VersionCheckInfo>, locator.Resolve<IHttpManager>,
                locator.Resolve<ISerializationService>, locator.Resolve<IHiCommandQueue>, locator.Resolve<IHiCommandProcessor>,
                locator.Resolve<IHiCommandExecutionManager>, locator.Resolve<IHiChannelManager>, locator.Resolve<ILogHelper>,
                locator.Resolve<IPlatformParser>, locator.Resolve<IProgramNameLabelParser>, locator.Resolve<IFirmwareVolumeManager>
            })
            {
                Assert.NotNull(resolve());
            }

            // Start calls the legacy registration overload exactly once.
            Assert.Equal(1, bootstrapper.LegacyRegistrations);
            Assert.Same(bootstrapper.Sink, locator.Resolve<IConsoleLog>());
            // Seven log entry types are configured, and CriticalError has the colour F44336.
            Assert.Equal(7, locator.Resolve<ILogEntryConfigurator>().Entries.Count);
            Assert.Equal("F44336", locator.Resolve<ILogEntryConfigurator>().Entries["CriticalError"].ColorHex);
            // The flag passed in the bootstrapper configuration reaches the debug view service.
            Assert.True(locator.Resolve<IDebugViewItemService>().ShowRiskRelevantDebugViewItems);
            // One meta information entry is registered, and no OnInitialized listeners are left.
            Assert.Single(((MetaInformationManager)locator.Resolve<IMetaInformationManager>()).MetaInformation);
            Assert.Empty(locator.GetAllOnInitializedListener());

            // Log.Message adds a "[Log] " prefix before the line reaches the registered sink.
            Log.Message("started");
            Assert.Contains("[Log] started", bootstrapper.Sink.Lines);
        }
    }
}
