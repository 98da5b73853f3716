namespace Foundation.Core
{
    using Foundation.Core.BusinessLayer.Bootstrapper;
    using Foundation.Core.BusinessLayer.Locator;
    using Foundation.Core.BusinessLayer.Logger;
    using Foundation.Core.BusinessLayer.ServiceLocator;

    /// <summary>
    /// The FAC core: takes the bootstrapper derived by the client and starts the foundation layer with it
    /// </summary>
    public static class FoundationCore
    {
        /// <summary>
        /// Initializes the logger and the foundation layer, registers the foundation's and the client's classes and builds the locator
        /// </summary>
        /// <param name="bootstrapper">The client's bootstrapper</param>
        /// <param name="configuration">The bootstrapper configuration</param>
        /// <param name="logChannels">The channels to log to</param>
        /// <returns>The built locator, also available as <see cref="Locator.Current"/> and <see cref="BasicLocator.CurrentBasic"/></returns>
        public static IBasicLocator Start(IFoundationBootstrapper bootstrapper, FoundationBootstrapperConfiguration configuration, LogChannels logChannels = LogChannels.None)
        {
            bootstrapper.InitializeLogger(logChannels);
            bootstrapper.InitializeFoundationLayer(configuration);

            var locator = new AutofacLocatorService();
            var serviceCollection = new LocatorBasicServiceCollectionAdapter(locator);
            locator.RegisterOnLocatorIsInitialized(ConnectLogSinks);
            FoundationBase.Init(serviceCollection, locator, configuration);
            bootstrapper.RegisterFoundationClasses(locator);
            bootstrapper.RegisterFoundationClasses(serviceCollection, locator);
            locator.Build();
            return locator;
        }

        /// <summary>
        /// Hands the client's console and file log terminations to the log before the other initialized handlers run
        /// </summary>
        private static void ConnectLogSinks(IBasicLocator locator)
        {
            locator.UnregisterFromLocatorIsInitialized(ConnectLogSinks);
            if (locator.IsRegistered<IConsoleLog>() && locator.IsRegistered<IFileLog>())
            {
                Log.Instance.Logger = new Logger(locator.Resolve<IConsoleLog>(), locator.Resolve<IFileLog>());
            }
        }
    }
}
