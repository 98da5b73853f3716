namespace Foundation.Core.BusinessLayer.Locator
{
    /// <summary>
    /// Bind concrete classes to interfaces. 
    /// <para>
    /// The following navigation can be used: IBasicLocator -> Service Collection behind the interface -> Locator.
    /// </para>
    /// </summary>
    public interface IBasicServiceCollection
    {
        /// <summary> Binds a concrete class to an interface, each call will create a new instance </summary>
        /// <typeparam name="TInterface"> An interface </typeparam>
        /// <typeparam name="TClass"> A concrete class </typeparam>
        void Register<TInterface, TClass>()
            where TInterface : class
            where TClass : class, TInterface;

        /// <summary> Register a type to the locator, each call will create a new instance </summary>
        /// <typeparam name="TClass"> A concrete class </typeparam>
        void Register<TClass>()
            where TClass : class;

        /// <summary> Binds a concrete class to an interface, this will be a singleton instance </summary>
        /// <typeparam name="TInterface"> An interface </typeparam>
        /// <typeparam name="TClass"> A concrete class </typeparam>
        void RegisterSingleton<TInterface, TClass>()
            where TInterface : class
            where TClass : class, TInterface;

        /// <summary> Register a concrete class to the locator, this will be a singleton instance </summary>
        /// <typeparam name="TClass"> A concrete class </typeparam>
        void RegisterSingleton<TClass>()
            where TClass : class;

        /// <summary> Register multiple singletons, of which the first entry will be resolvable our of the locator. </summary>
        /// <typeparam name="TService">The resolvable service out of the locator</typeparam>
        /// <param name="types">The implementations of the service</param>
        void RegisterManySingleton<TService>(params System.Type[] types)
            where TService : class;

        /// <summary> Registers an existing instances of your choice as a singleton </summary>
        /// <typeparam name="TService"> A concrete class </typeparam>
        /// <param name="instance"> The existing instance </param>
        void RegisterInstance<TService>(TService instance)
            where TService : class;
    }
}
