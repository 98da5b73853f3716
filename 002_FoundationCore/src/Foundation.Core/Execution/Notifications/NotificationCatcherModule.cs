/*
 * Lets subclasses declare notification catchers. LoadCatchers calls Define<T> once per catcher
 * type, and Catchers runs LoadCatchers lazily on a read while the list is still empty. If
 * LoadCatchers defines nothing, it runs again on every read; ContextBootstrap reads Catchers once
 * per module.
 */
using System.Collections.Generic;
using System.Linq;

namespace Foundation.Core.Execution.Notifications
{
    public abstract class NotificationCatcherModule
    {
        #region Fields

        private readonly IList<ExtensibleContext.INotificationCatcher> _catchers;
        
        #endregion

        #region Methods
        
        protected NotificationCatcherModule()
        {
            _catchers = new List<ExtensibleContext.INotificationCatcher>();            
        }
        
        protected abstract void LoadCatchers();
        
        protected void Define<T>() where T : class, ExtensibleContext.INotificationCatcher, new()
        {
            _catchers.Add(new T());
        }

        #endregion

        #region Attributes

        public IEnumerable<ExtensibleContext.INotificationCatcher> Catchers
        {
            get
            {
                if (!_catchers.Any())
                {
                    LoadCatchers();
                }
                return _catchers;
            }
        }

        #endregion
    }
}
