/*
 * Default storer factory. Application storage is a DomainStorer and operation storage a
 * ThreadStorer, with each read creating a new instance; tenant and session storers are null. As an
 * extension it registers itself as IStorerFactory on attach and clears that entry on detach.
 */
using static Foundation.Core.Execution.ExtensibleContext;
using Foundation.Core.Storage;

namespace Foundation.Core.Execution
{
    internal class StorerFactory : IStorerFactory, IExtension<ExtensibleContext>
    {
        #region Properties

        public Storer ApplicationStorer { get { return new DomainStorer(); } }
        public Storer TenantStorer { get { return null; } }
        public Storer SessionStorer { get { return null; } }
        public Storer OperationStorer { get { return new ThreadStorer(); } }
                
        #endregion
        
        #region IExtension implementation
                
        public void Attach(ExtensibleContext extension)
        {
            extension.Set<IStorerFactory>(this);
        }

        public void Detach(ExtensibleContext extension)
        {
            extension.Set<IStorerFactory>(null);
        }

        #endregion
    }
}
