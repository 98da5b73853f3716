namespace Foundation.Core.BusinessLayer.Locator
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Operations exposed from a locator
    /// </summary>
    public interface IBasicLocator
    {
        /// <summary>
        /// Resolves an interface
        /// </summary>
        /// <typeparam name="TService">An interface that was registered</typeparam>
        /// <returns>An instance of the concrete type bound to the requested interface</returns>
        TService Resolve<TService>() 
            where TService : class;

        /// <summary>
        /// Creates a non singleton instance of a type that was registered as a type
        /// </summary>
        /// <typeparam name="TService">A registered type</typeparam>
        /// <returns>An instance of the requested type</returns>
        TService CreateInstance<TService>() 
            where TService : class;

        /// <summary>
        /// Checks if an interface was registered on the locator or not
        /// </summary>
        /// <typeparam name="TService">An interface</typeparam>
        /// <returns>True if an interface was registered, false if not</returns>
        bool IsRegistered<TService>()
            where TService : class;

        /// <summary>
        /// Sends a notification if the locator is initialized
        /// </summary>
        /// <param name="listener">A function to be called in such cases</param>
        void RegisterOnLocatorIsInitialized(Action<IBasicLocator> listener);

        /// <summary>
        /// Unregisters a notification that was registered earlier
        /// </summary>
        /// <param name="listener">A function to be removed from the locator</param>
        void UnregisterFromLocatorIsInitialized(Action<IBasicLocator> listener);

        /// <summary>
        /// Gets a list of subscribers of the given locator initialized event
        /// </summary>
        /// <returns>A list of functions which were subscribed to a locator</returns>
        IEnumerable<Action<IBasicLocator>> GetAllOnInitializedListener();
    }
}
