/*
 * Keeps one process-wide storer and the ExtensibleContext placed in it. Start replaces the storer,
 * stores a new context and raises Initializing with it. Current reads the context back, and
 * Dispose releases it and drops the storer. Current throws InvalidOperationException before Start
 * runs and again after Dispose.
 */
using System;
using Foundation.Core.Storage;
using Foundation.Core.Utilities;

namespace Foundation.Core.Execution
{
    public static class ApplicationContext
    {
        public static event OnInitializeContextEventHandler Initializing;

        private static Storer _storage;

        public static ExtensibleContext Current
        {
            get
            {
                if (_storage == null)
                {
                    throw new InvalidOperationException("Não há contexto de aplicação inicializado no momento.");
                }

                var result = _storage.Retrieve<ExtensibleContext>();

                if (result == null)
                {
                    throw new InvalidOperationException("Não há contexto de aplicação inicializado no momento.");
                }

                return result;
            }
        }

        public static ExtensibleContext Start(Storer storage)
        {
            var result = new ExtensibleContext();

            _storage = storage;
            _storage.Store(result);

            // Copying the event to a local first keeps the delegate from turning null between the
            // check and the call if the last handler unsubscribes on another thread.
            var initializing = Initializing;
            if (initializing != null)
            {
                initializing(result);
            }

            return result;
        }

        public static void Dispose()
        {
            _storage.Release<ExtensibleContext>();
            _storage = null;
        }
    }
}
