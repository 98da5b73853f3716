/*
 * Fluent builder for registering by Type: each method returns the builder, so As, SingleInstance,
 * IfNotRegistered and InstancePerLifetimeScope calls can be chained.
 */
using System;

namespace Foundation.Core.BusinessLayer.ServiceLocator
{
    public interface IDependencyBuilderNonGeneric
    {
        IDependencyBuilderNonGeneric As(Type t);

        IDependencyBuilderNonGeneric SingleInstance();

        IDependencyBuilderNonGeneric IfNotRegistered(Type type);

        IDependencyBuilderNonGeneric InstancePerLifetimeScope();
    }
}
