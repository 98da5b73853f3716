/*
 * Keeps one object per key in the current AppDomain's data, so every thread in the domain shares
 * it. Release writes null, and a later Retrieve then returns null.
 */
using System;
using Foundation.Core.Utilities;

namespace Foundation.Core.Storage
{
    public class DomainStorer : Storer
    {
        public override void Store<T>(T toStoreObject)
        {
            Contract.Requires<ArgumentNullException>(toStoreObject != null);
            System.AppDomain.CurrentDomain.SetData(GetName<T>(), toStoreObject);
        }

        public override T Retrieve<T>()
        {
            return (T)System.AppDomain.CurrentDomain.GetData(GetName<T>());
        }

        public override void Release<T>()
        {
            System.AppDomain.CurrentDomain.SetData(GetName<T>(), null);
        }
    }
}
