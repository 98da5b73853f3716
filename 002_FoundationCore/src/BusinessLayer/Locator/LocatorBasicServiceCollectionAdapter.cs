namespace Foundation.Core.BusinessLayer.Locator
{
    using System;
    using global::Foundation.Core.BusinessLayer.ServiceLocator;

    /// <summary>
    /// Implements IBasicServiceCollection by passing each call on to the fluent registration API of
    /// ILocator. Code that only knows the basic collection can therefore register types in that
    /// locator. The type-only overloads register the class under its own type, and the Singleton
    /// variants also mark the registration as a single instance.
    /// </summary>
    public class LocatorBasicServiceCollectionAdapter : IBasicServiceCollection
    {
        private readonly ILocator _locator;

        public LocatorBasicServiceCollectionAdapter(ILocator locator)
        {
            _locator = locator;
        }

        public void Register<TInterface, TClass>() where TInterface : class where TClass : class, TInterface
        {
            _locator.RegisterType<TClass>().As<TInterface>();
        }

        public void Register<TClass>() where TClass : class
        {
            _locator.RegisterType<TClass>();
        }

        public void RegisterSingleton<TInterface, TClass>() where TInterface : class where TClass : class, TInterface
        {
            _locator.RegisterType<TClass>().As<TInterface>().SingleInstance();
        }

        public void RegisterSingleton<TClass>() where TClass : class
        {
            _locator.RegisterType<TClass>().SingleInstance();
        }

        public void RegisterInstance<TService>(TService instance) where TService : class
        {
            _locator.RegisterInstance(instance);
        }

        /// <summary>
        /// Creates one registration for TService and exposes it as each of the given types before
        /// marking it as a single instance. SingleInstance is called after the As loop, so the
        /// setting covers the whole registration, whatever number of types is passed.
        /// </summary>
        public void RegisterManySingleton<TService>(params Type[] types) where TService : class
        {
            ILocatorDependencyBuilder<TService> builder = _locator.RegisterType<TService>();

            foreach (Type type in types)
            {
                builder.As(type);
            }

            builder.SingleInstance();
        }
    }
}
