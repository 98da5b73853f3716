/*
 * Stores objects in named thread data slots. The slot name is the prefixed type name, and each
 * thread sees only what it stored itself.
 */
using System;
using System.Threading;
using Foundation.Core.Utilities;

namespace Foundation.Core.Storage
{
    public class ThreadStorer : Storer
    {
        public ThreadStorer()
        {
            
        }

        public ThreadStorer(string prefix) : base(prefix)
        {
            
        }

        public override void Store<T>(T toStoreObject)
        {
            Contract.Requires<ArgumentNullException>(toStoreObject != null);
            // GetNamedDataSlot allocates the named slot on first use and returns the same slot for
            // that name afterwards, on every thread.
            var slot = Thread.GetNamedDataSlot(this.GetName<T>());
            Thread.SetData(slot, toStoreObject);
        }

        public override T Retrieve<T>()
        {
            var slot = Thread.GetNamedDataSlot(this.GetName<T>());
            return (T)Thread.GetData(slot);
        }

        public override void Release<T>()
        {
            var slot = Thread.GetNamedDataSlot(this.GetName<T>());
            Thread.SetData(slot, null);
        }
    }
}
