/*
 * Base for keyed object stores. Each subclass keeps one object per type, under a key made of an
 * optional prefix and the type's full name.
 */
using System;
using Foundation.Core.Utilities;

namespace Foundation.Core.Storage
{
    public abstract class Storer
    {
        private readonly string _namePrefix;

        public abstract void Store<T>(T toStoreObject);

        public abstract T Retrieve<T>();

        public abstract void Release<T>();

        /// <summary>
        /// Defaults to true. MultipleStorer skips storers that report false.
        /// </summary>
        public virtual bool HasContext
        {
            get { return true; }
        }

        protected Storer()
        {
            _namePrefix = string.Empty;
        }

        protected Storer(string namePrefix)
        {
            Contract.Requires<ArgumentNullException>(!string.IsNullOrEmpty(namePrefix), "namePrefix");

            _namePrefix = namePrefix;
        }

        /// <summary>
        /// The prefix "App." with ExtensibleContext gives
        /// "App.Foundation.Core.Execution.ExtensibleContext", so storers with different prefixes
        /// keep separate objects.
        /// </summary>
        protected string GetName<T>()
        {
            return _namePrefix + typeof(T).FullName;
        }
    }
}
