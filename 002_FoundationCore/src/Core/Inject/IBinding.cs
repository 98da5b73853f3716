/*
 * Fluent description of how one base type gets supplied: by a concrete class, a fixed constant or
 * a factory method, under a transient or singleton scope.
 */
using System;

namespace Foundation.Core.Inject
{
    public interface IBinding
    {
        Type BaseType { get; }

        Type ConcreteType { get; }

        InjectScope Scope { get; }

        object Constant { get; }

        Func<object> ConstructMethod { get; }

        IBinding ToClass(Type type);

        IBinding ToClass<T>() where T : class;

        IBinding ToConstant(object constant);

        IBinding ToMethod<TConcrete>(Func<TConcrete> constructMethod) where TConcrete : class;

        IBinding Scoped(InjectScope scope);
    }
}
