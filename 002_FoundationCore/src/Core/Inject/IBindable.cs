/*
 * Starts bindings from a base type, given as a Type object or a generic argument, and lists the
 * bindings.
 */
using System;
using System.Collections.Generic;

namespace Foundation.Core.Inject
{
    public interface IBindable
    {
        IBinding Bind(Type type);

        IBinding Bind<T>();

        IEnumerable<IBinding> Bindings { get; }
    }
}
