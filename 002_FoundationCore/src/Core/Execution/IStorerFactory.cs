/*
 * Context extension that hands out one Storer for each scope: application, tenant, session and
 * operation.
 */
using Foundation.Core.Storage;

namespace Foundation.Core.Execution
{
    public interface IStorerFactory : IExtension<ExtensibleContext>
    {
        Storer ApplicationStorer { get;}

        Storer TenantStorer { get; }

        Storer SessionStorer { get; }

        Storer OperationStorer { get; }
    }
}
