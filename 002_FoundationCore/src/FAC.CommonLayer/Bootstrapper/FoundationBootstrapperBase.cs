namespace Foundation.Core.BusinessLayer.Bootstrapper
{
    using global::Foundation.Core.BusinessLayer.Locator;
    using global::Foundation.Core.BusinessLayer.Logger;
    using global::Foundation.Core.BusinessLayer.ServiceLocator;

    /// <summary>
    /// Base class for FAC bootstrapping, must be derived from the client and the obtained instance shall be handed to the FAC core
    /// </summary>
    public abstract class FoundationBootstrapperBase : IFoundationBootstrapper
    {
        /// <summary>
        /// Must be overridden by the client and shall register all classes that implement the FAC interface classes with the given <see cref="ILocator"/>
        /// </summary>
        /// <param name="locator">An instance of an <see cref="ILocator"/></param>
        public abstract void RegisterFoundationClasses(ILocator locator);

        /// <summary>
        /// Second abstract overload, so every derived class must implement both overloads, even if
        /// the client uses only one locator style.
        /// </summary>
        public abstract void RegisterFoundationClasses(IBasicServiceCollection serviceCollection, IBasicLocator locator);

        /// <inheritdoc cref="IFoundationBootstrapper.InitializeFoundationLayer"/>
        public virtual void InitializeFoundationLayer(FoundationBootstrapperConfiguration configuration)
        {
            // An override that does not call base skips this configuration step.
            FoundationBase.InitConfiguration(configuration);
        }

        /// <inheritdoc cref="IFoundationBootstrapper.InitializeLogger"/>
        public void InitializeLogger(LogChannels logChannels = LogChannels.None)
        {
            // Not virtual, so derived classes cannot replace the logger setup; when no channels
            // are given, LogChannels.None is passed.
            Log.Initialize(logChannels);
        }
    }
}
