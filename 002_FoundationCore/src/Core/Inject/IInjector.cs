/*
 * Resolves instances of requested types, by generic argument or by Type, and is disposable.
 */
using System;

namespace Foundation.Core.Inject
{
    public interface IInjector : IDisposable
    {
        T Resolve<T>();

        object Resolve(Type type);
    }
}
