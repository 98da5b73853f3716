/*
 * Static access point for one session-level ExtensibleContext kept in a caller-supplied storer.
 * Start creates the context, stores it, raises Initializing so handlers can populate it, and
 * returns it. Current reads it back, and Dispose releases it and drops the storer. The storer sits
 * in a single static field, so a later Start replaces the one used by all callers.
 */
using System;
using Foundation.Core.DataType;
using static Foundation.Core.Execution.ExtensibleContext;
using Foundation.Core.Storage;
using Foundation.Core.Utilities;

namespace Foundation.Core.Execution
{
    public static class SessionContext
    {
        #region Static Fields

        private static Storer _storage;
        
        #endregion

        #region Methods

        public static ExtensibleContext Start(Storer storage)
        {
            var extensibleContext = new ExtensibleContext();

            _storage = storage;            
            _storage.Store(extensibleContext);
            
            var handler = Initializing;
            if (handler != null)
            {
                handler(extensibleContext);
            }

            return extensibleContext;
        }

        public static void Dispose()
        {
            _storage.Release<ExtensibleContext>();
            _storage = null;
        }
        
        #endregion   

        #region Events

        public static event OnInitializeContextEventHandler Initializing;

        #endregion
        
        #region Attributes

        /// <summary>
        /// Throws when Start has not run, after Dispose, or when the storer no longer holds a
        /// context.
        /// </summary>
        public static ExtensibleContext Current
        {
            get
            {
                if (_storage == null)
                {
                    throw new InvalidOperationException("Não há contexto de sessão inicializado no momento.");
                }
                var extensibleContext = _storage.Retrieve<ExtensibleContext>();
                if (extensibleContext == null)
                {
                    throw new InvalidOperationException("Não há contexto de sessão inicializado no momento.");
                }
                return extensibleContext;
            }
        }
         
        #endregion       
    }
}
