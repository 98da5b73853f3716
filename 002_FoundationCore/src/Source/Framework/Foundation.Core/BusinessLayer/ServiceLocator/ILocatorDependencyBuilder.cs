/*
 * Fluent registration options: each method returns a builder for the same service type, so calls
 * chain, for example mapping to an interface or choosing a lifetime.
 */
namespace Foundation.Core.BusinessLayer.ServiceLocator
{
    public interface ILocatorDependencyBuilder<TService>
    {
        ILocatorDependencyBuilder<TService> As<TInterface>();

        ILocatorDependencyBuilder<TService> As(System.Type type);

        ILocatorDependencyBuilder<TService> SingleInstance();

        ILocatorDependencyBuilder<TService> IfNotRegistered(System.Type type);

        ILocatorDependencyBuilder<TService> InstancePerLifetimeScope();
    }
}
