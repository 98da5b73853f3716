/*
 * Keeps a per-thread dictionary, created on first use, that maps prefixed type names to stored
 * objects.
 */
using System;
using System.Collections.Generic;
using Foundation.Core.Utilities;

namespace Foundation.Core.Storage
{
    [Obsolete("Utilizar ThreadStorer.")]
    public class ThreadLocalStorer : Storer
    {
        private static readonly object _lockObject = new object();

        /// <summary>
        /// ThreadStatic fields start null on every thread, which is why each access goes through
        /// CheckExists first.
        /// </summary>
        [ThreadStatic]
        private static IDictionary<string, object> _storage;

        public override bool HasContext
        {
            // Release stores null but keeps the key. After any Store, the count therefore stays
            // above zero and this remains true on that thread.
            get { return _storage != null && _storage.Values.Count > 0; }
        }

        public ThreadLocalStorer()
        {
            this.CheckExists();
        }

        public ThreadLocalStorer(string prefix)
            : base(prefix)
        {

        }

        public override void Store<T>(T toStoreObject)
        {
            Contract.Requires<ArgumentNullException>(toStoreObject != null);

            this.CheckExists();

            var name = this.GetName<T>();

            lock(_lockObject)
            {
                _storage[name] = toStoreObject;
            }
        }

        private void CheckExists()
        {
            if (_storage == null)
            {
                _storage = new Dictionary<string, object>();
            }
        }

        public override T Retrieve<T>()
        {
            this.CheckExists();

            var name = this.GetName<T>();

            // A key that was never stored returns default(T), and a released key returns null cast
            // to T.
            if (!_storage.ContainsKey(name))
            {
                return default(T);
            }

            return (T)_storage[name];
        }

        public override void Release<T>()
        {
            this.CheckExists();

            var name = this.GetName<T>();

            lock(_lockObject)
            {
                _storage[name] = null;
            }
        }
    }
}
