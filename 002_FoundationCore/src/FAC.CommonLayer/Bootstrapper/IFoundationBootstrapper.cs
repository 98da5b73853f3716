namespace Foundation.Core.BusinessLayer.Bootstrapper
{
    using global::Foundation.Core.BusinessLayer.Locator;
    using global::Foundation.Core.BusinessLayer.Logger;
    using global::Foundation.Core.BusinessLayer.ServiceLocator;

    /// <summary>
    /// Operations needed to bootstrap the foundation layer
    /// </summary>
    public interface IFoundationBootstrapper
    {
        /// <summary>
        /// Registers all classes that implement the FAC interface classes with the given <see cref="ILocator"/>
        /// </summary>
        /// <param name="locator">An instance of an <see cref="ILocator"/></param>
        void RegisterFoundationClasses(ILocator locator);

        /// <summary>
        /// Registers all classes that implement the FAC interface classes with the given <see cref="IBasicServiceCollection"/>
        /// </summary>
        /// <param name="serviceCollection">The service collection of the locator</param>
        /// <param name="locator">An instance of an <see cref="IBasicLocator"/></param>
        void RegisterFoundationClasses(IBasicServiceCollection serviceCollection, IBasicLocator locator);

        /// <summary>
        /// Initializes the foundation layer with the given configuration
        /// </summary>
        /// <param name="configuration">The bootstrapper configuration</param>
        void InitializeFoundationLayer(FoundationBootstrapperConfiguration configuration);

        /// <summary>
        /// Initializes the logger with the given channels
        /// </summary>
        /// <param name="logChannels">The channels to log to</param>
        void InitializeLogger(LogChannels logChannels = LogChannels.None);
    }
}
