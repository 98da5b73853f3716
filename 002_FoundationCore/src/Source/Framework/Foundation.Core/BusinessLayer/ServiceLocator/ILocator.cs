/*
 * Contract for a service locator. Types or instances are registered, and each registration returns
 * a builder for further options. Services are then resolved, created or checked by type. An
 * underlying container object can be supplied. Callbacks that take the locator can be added to or
 * removed from an initialization listener list, which can also be read back.
 */
using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.ServiceLocator
{
    public interface ILocator
    {
        ILocatorDependencyBuilder<TService> RegisterType<TService>() where TService : class;

        ILocatorDependencyBuilder<TService> RegisterInstance<TService>(TService instance)
            where TService : class;

        IDependencyBuilderNonGeneric RegisterGenericInstance(Type myType);

        TService Resolve<TService>()
            where TService : class;

        TService CreateInstance<TService>()
            where TService : class;

        bool IsRegistered<TService>()
            where TService : class;

        void SetContainer(object container);

        bool IsInitialized { get; set; }

        void RegisterOnLocatorIsInitialized(Action<ILocator> listener);

        void UnregisterFromLocatorIsInitialized(Action<ILocator> listener);

        void Build();

        IEnumerable<Action<ILocator>> GetAllOnInitializedListener();
    }
}
