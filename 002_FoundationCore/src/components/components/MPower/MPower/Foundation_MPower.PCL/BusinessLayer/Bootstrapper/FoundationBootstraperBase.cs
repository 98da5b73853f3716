/*
 * Sets up the foundation layer in three steps. InitializeFoundationLayer copies a configuration
 * into the static AppData and keeps it. RegisterFoundationClasses then registers, as single
 * instances in an ILocator, an SQLite connection built from AppData together with the
 * repositories, managers, command queues and helpers. A one-shot callback finishes setup once the
 * locator reports it is initialized. Both the database path and the debug flag come from that
 * configuration, so InitializeFoundationLayer has to run first. Subclasses supply database setup,
 * manager setup and the backend check through the abstract methods.
 */
using System.Runtime.CompilerServices;
using SQLite;
using Foundation.Core.BusinessLayer.AnswerParser;
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.CommandProcessor;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DBManager;
using Foundation.Core.BusinessLayer.Helpers;
using Foundation.Core.BusinessLayer.Http;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Logger.Repository;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.BusinessLayer.Manager.Lifecycle;
using Foundation.Core.BusinessLayer.Manager.Tracking;
using Foundation.Core.BusinessLayer.Utilities;
using Foundation.Core.BusinessLayer.ServiceLocator;
using Foundation.Core.DataLayer;
using Foundation.Core.DataAccessLayer;
using Foundation.Core.BusinessLayer.Execution;
using Foundation.Core.BusinessLayer.MetaInformation;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.PnlMapping;

namespace Foundation.Core.BusinessLayer.Bootstrapper
{
    public abstract class FoundationBootstraperBase : IFoundationBootstrapper
    {
        #region IFoundationBootstrapper implementation

        public virtual void RegisterFoundationClasses(ILocator locator)
        {
            #region SqlConnection

            // The argument is evaluated before the IfNotRegistered condition is applied, so
            // GetSqlConnection runs on every call and needs AppData.DbPath to be set already.
            locator.RegisterInstance(GetSqlConnection()).As<SQLiteConnection>()
                .SingleInstance().IfNotRegistered(typeof(SQLiteConnection));

            #endregion

            #region DataLayer

            locator.RegisterType<FoundationDatabase>().SingleInstance();

            #endregion

            #region DataAccessLayer

            // Each real repository is exposed through its interface. The demo repositories are
            // registered only under their own class, so they must be resolved by concrete type.
            locator.RegisterType<FoundationConfigurationRepository>()
                .As<IFoundationConfigurationRepository>().SingleInstance();
            locator.RegisterType<FoundationConfigurationDemoRepository>().SingleInstance();

            locator.RegisterType<ConfigFileRepository>()
                .As<IConfigFileRepository>().SingleInstance();
            locator.RegisterType<ConfigFileDemoRepository>()
                .SingleInstance();

            locator.RegisterType<ProgramRepository>()
                .As<IProgramRepository>().SingleInstance();
            locator.RegisterType<ProgramDemoRepository>().SingleInstance();

            #endregion

            #region DBManager

            locator.RegisterType<FoundationConfigurationManager>()
                .As<IFoundationConfigurationManager>().SingleInstance();

            locator.RegisterType<ConfigFileManager>()
                .As<IConfigFileManager>().SingleInstance();
            
            locator.RegisterType<ProgramManager>()
                .As<IProgramManager>().SingleInstance();

            #endregion

            #region Manager
            locator.RegisterType<TrackingManager>()
                .As<ITrackingManager>().SingleInstance();

            // A single registration is given both interfaces, so the lifecycle manager and
            // lifecycle observer lookups share one singleton registration.
            locator.RegisterType<LifecycleManager>()
                .As<ILifecycleManager>().As<ILifecycleObserver>()
                .SingleInstance();
            #endregion

            #region Helper

            locator.RegisterType<AnswerParserUtils>().SingleInstance();
            locator.RegisterType<ConfigFileParserFactory>().SingleInstance();

            locator.RegisterType<FirmwareVersionCheck>()
                .As<IFirmwareVersionCheck>()
                .SingleInstance();

            #endregion

            locator.RegisterType<CommandProcessor.CommandProcessor>()
                .As<ICommandProcessor>().SingleInstance();

            locator.RegisterType<CommandQueue>().SingleInstance();

            locator.RegisterType<CommandUtils>().SingleInstance();

            locator.RegisterType<LogRepository>()
                .As<ILogRepository>().SingleInstance();
            locator.RegisterType<VersionCheckManager>()
                .As<IVersionCheckManager>().SingleInstance();
            
            // These two classes are registered without an interface, so callers resolve them by
            // concrete type and share one instance.
            locator.RegisterType<VersionCheckResponse>().SingleInstance();
            locator.RegisterType<VersionCheckInfo>().SingleInstance();

            locator.RegisterType<DebugViewItemService>()
                .As<IDebugViewItemService>().SingleInstance();

            locator.RegisterType<HttpManager>().As<IHttpManager>().SingleInstance();

            locator.RegisterType<SerializationService>().As<ISerializationService>().SingleInstance();
            locator.RegisterType<ActionExecutionManager>().As<IActionExecutionManager>().SingleInstance();
            
            locator.RegisterType<MetaInformationManager>().As<IMetaInformationManager>().SingleInstance();

            #region HiCommands
            locator.RegisterType<HiCommandQueue>().As<IHiCommandQueue>().SingleInstance();
            locator.RegisterType<HiCommandProcessor>().As<IHiCommandProcessor>().SingleInstance();
            locator.RegisterType<HiCommandExecutionManager>().As<IHiCommandExecutionManager>().SingleInstance();
            locator.RegisterType<HiChannelManager>().As<IHiChannelManager>().SingleInstance();
            #endregion

            locator.RegisterType<EnvironmentInfoProvider>().SingleInstance();

            locator.RegisterType<ProgramNameToPnlTranslator>().As<IProgramNameToPnlTranslator>().SingleInstance();

            locator.RegisterType<FirmwareVolumeManager>().As<IFirmwareVolumeManager>().SingleInstance();

            // Steps that resolve services are deferred to LocatorInitialized, which runs when the
            // locator reports it is initialized rather than during registration.
            locator.RegisterOnLocatorIsInitialized(LocatorInitialized);
        }

        /// <summary>
        /// Runs once. After setting the debug flag and registering metadata, it removes itself.
        /// Removal works because the method group binds the same method on the same instance as the
        /// one added at registration.
        /// </summary>
        void LocatorInitialized(ILocator locator)
        {
            SetRiskRelevantDebugViewItemFlag(locator);

            RegisterMetaInformation(locator);

            locator.UnregisterFromLocatorIsInitialized(LocatorInitialized);
        }

        /// <summary>
        /// Reads the configuration saved by InitializeFoundationLayer. If that was never called,
        /// the field is null and the flag falls back to false.
        /// </summary>
        void SetRiskRelevantDebugViewItemFlag(ILocator locator)
        {
            locator.Resolve<IDebugViewItemService>().ShowRiskRelevantDebugViewItems = _bootstrapperConfiguration?.ShouldShowRiskRelevantDebugItems ?? false;
        }

        /// <summary>
        /// GetType returns the runtime subclass, so the registered metadata describes the concrete
        /// bootstrapper rather than this abstract base.
        /// </summary>
        void RegisterMetaInformation(ILocator locator)
        {
            var metaInformationManager = locator.Resolve<IMetaInformationManager>();

            var metaInformationData = MetaInformationData.FromType(GetType());

            metaInformationManager.RegisterInformation(metaInformationData);
        }


        /// <summary>
        /// Copies settings into the static AppData, which GetSqlConnection reads, and keeps the
        /// configuration for the debug flag. Call it before RegisterFoundationClasses and before
        /// the locator is initialized. A null configuration throws at the first assignment.
        /// </summary>
        public virtual void InitializeFoundationLayer(FoundationBootstrapperConfiguration configuration)
        {
            AppData.ApplicationName = configuration.ApplicationName;
            AppData.ApplicationPlatform = configuration.ApplicationPlatform;
            AppData.ApplicationBrand = configuration.ApplicationBrand;
            AppData.IsAlphaBuild = configuration.IsAlphaBuild;
            AppData.LogFilePath = configuration.LogFilePath;
            AppData.DbPath = configuration.DbPath;
            AppData.DbPassword = configuration.DbPassword;
            AppData.ApplicationContext = configuration.ApplicationContext;
            AppData.ActivityContext = configuration.ActivityContext;
            AppData.AppIcon = configuration.AppIcon;
            _bootstrapperConfiguration = configuration;
        }

        /// <summary>
        /// With no argument, Log.Initialize receives LogChannels.None.
        /// </summary>
        public void InitializeLogger(LogChannels logChannels = LogChannels.None)
        {
            Log.Initialize(logChannels);
        }

        /// <summary>
        /// Uses Locator.Current rather than a passed locator. It therefore works only after the
        /// locator is initialized and can resolve ILocalizationManager, which
        /// RegisterFoundationClasses does not register.
        /// </summary>
        public void ConfigureLocalization(EnumLanguage initLanguage = EnumLanguage.English)
        {
            var locator = Locator.Current;

            var foundationConfigurationManager = locator.Resolve<IFoundationConfigurationManager>();
            var localizationManager = locator.Resolve<ILocalizationManager>();

            // When IsLanguageInitialized is true, the stored Language is reapplied through
            // UpdateLanguage with a null second argument. Otherwise, for example on a first run,
            // initLanguage (English by default) is set through InitLanguage.
            if (foundationConfigurationManager.IsLanguageInitialized)
            {
                localizationManager.UpdateLanguage(foundationConfigurationManager.Language, null);
            }
            else
            {
                localizationManager.InitLanguage(initLanguage);
            }
        }

        #endregion

        #region Helper methods

        SQLiteConnection GetSqlConnection()
        {
            var connection = new SQLiteConnection(AppData.DbPath, storeDateTimeAsTicks: true);

            if (!string.IsNullOrEmpty(AppData.DbPassword))
            {
                connection.Query<int>("PRAGMA key='?'",AppData.DbPassword);
            }

            return connection;
        }
        #endregion

        #region Abstract methods

        /// <summary>
        /// The base calls none of these three methods, so the host decides when to run database
        /// setup, manager setup and the backend check.
        /// </summary>
        public abstract void InitializeFoundationDatabase();
        public abstract void InitializeFoundationManagers();
        public abstract void StartServerBackendCheck();
        
        #endregion

        /// <summary>
        /// Null until InitializeFoundationLayer runs; only SetRiskRelevantDebugViewItemFlag reads
        /// it.
        /// </summary>
        private FoundationBootstrapperConfiguration _bootstrapperConfiguration;

    }
}
