/*
 * Gathers storers into one MultipleStorer that persists across calls. Each Start stores a new
 * ExtensibleContext through it and runs the registered initializer actions on that context. Reset
 * reruns the same actions on the context already stored, without creating a new one. Dispose
 * releases the context but keeps the storers, so a later Start reuses them.
 */
using System;
using System.Collections.Generic;
using Foundation.Core.Logging;
using Foundation.Core.Storage;
using Foundation.Core.Utilities;

namespace Foundation.Core.Execution
{
    public static class OperationContext
    {
        /// <summary>
        /// Actions run in insertion order on every Start and Reset, and stay registered until
        /// ReleaseInitializingEvent clears them.
        /// </summary>
        public static IList<Action<ExtensibleContext>> InitializingEvent { get; private set; }

        private static Storer _storage;

        static OperationContext()
        {
            InitializingEvent = new List<Action<ExtensibleContext>>();
        }

        public static ExtensibleContext Current
        {
            get
            {
                if (_storage == null)
                {
                    throw new InvalidOperationException("Não há contexto de operação inicializado no momento.");
                }

                var result = _storage.Retrieve<ExtensibleContext>();

                if (result == null)
                {
                    throw new InvalidOperationException("Não há contexto de operação inicializado no momento.");
                }

                return result;
            }
        }

        public static ExtensibleContext Start(Storer storage)
        {
            if (_storage == null)
            {
                // Created once. Later Starts add their storer to the same MultipleStorer, which
                // ignores a storer whose runtime type it already holds.
                _storage = new MultipleStorer();
            }

            (_storage as MultipleStorer).Add(storage);

            var result = new ExtensibleContext();
            // Goes to the most recently added storer that reports a context, which is not
            // necessarily the one passed to this call.
            _storage.Store(result);

            foreach (Action<ExtensibleContext> initializingInstance in InitializingEvent)
            {
                initializingInstance.Invoke(result);
            }

            LoggingContext.For<ExtensibleContext>().InfoFormat("Inicializando contexto {0}.", result.ToString());
           
            return result;
        }

        public static void Dispose()
        {
            LoggingContext.For<ExtensibleContext>().Info("Executando dispose do OperationContext.");
            _storage.Release<ExtensibleContext>();
        }

        public static void ReleaseInitializingEvent()
        {
            InitializingEvent.Clear();
        }

        public static void Reset()
        {
            // Reset assumes an earlier Start, since _storage is only created there.
            var context = _storage.Retrieve<ExtensibleContext>();

            LoggingContext.For<ExtensibleContext>().InfoFormat("Resetando contexto {0}.", context.ToString());
            
            foreach (Action<ExtensibleContext> initializingInstance in InitializingEvent)
            {
                initializingInstance.Invoke(context);
            }
        }
    }
}
