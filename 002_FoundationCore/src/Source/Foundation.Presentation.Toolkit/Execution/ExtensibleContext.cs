/*
 * A container that holds at most one extension per registered type, plus a list of notifications.
 * Set files catcher wrappers apart from ordinary extensions, and Freeze blocks further Set calls.
 * Dispose first gives each catcher a copy of all notifications, then calls Detach on every
 * extension and empties the extension table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Core.Utilities;

namespace Foundation.Core.Execution
{
    public class ExtensibleContext : IExtensibleObject<ExtensibleContext>, IDisposable
    {
        /// <summary>
        /// Keyed by the compile-time T passed to Set, not by the runtime type. Set&lt;IFoo&gt;(foo)
        /// is found by Get&lt;IFoo&gt;(), but Get&lt;Foo&gt;() throws.
        /// </summary>
        private readonly Dictionary<Type, IExtension<ExtensibleContext>> _extensions;
        private readonly IList<Notification> _notifications;
        private readonly IList<INotificationCatcher> _notificationCatchers;

        /// <summary>
        /// Once set, nothing in this class clears it. Notify and Dispose still work after freezing.
        /// </summary>
        private bool _frozen;

        internal ExtensibleContext()
        {
            _extensions = new Dictionary<Type, IExtension<ExtensibleContext>>();
            _notifications = new List<Notification>();
            _frozen = false;
            _notificationCatchers = new List<INotificationCatcher>(0);
        }

        public virtual void Freeze()
        {
            _frozen = true;
        }

        public void Set<T>(T extension) where T : class, IExtension<ExtensibleContext>
        {
            if (_frozen)
            {
                throw new InvalidOperationException("O contexto está bloqueado para novas extensões.");
            }

            // Catchers go only to the catcher list, so Get cannot return them. Adding the same
            // catcher twice makes it capture twice.
            var catcherWrapper = extension as NotificationCatcherWrapper;

            if (catcherWrapper != null)
            {
                _notificationCatchers.Add(catcherWrapper.Catcher);
            }
            else
            {
                // A second Set with the same T replaces the earlier extension without calling its
                // Detach.
                _extensions[typeof (T)] = extension;
            }
        }

        public T Get<T>() where T : class, IExtension<ExtensibleContext>
        {
            IExtension<ExtensibleContext> extension;
            if (_extensions.TryGetValue(typeof(T), out extension))
            {
                return (T)extension;
            }

            throw new InvalidOperationException(string.Format("A extensão '{0}' não está registrada no contexto em execução.", typeof(T).Name));
        }

        public void Notify(Notification notification)
        {
            Contract.Requires<ArgumentNullException>(notification != null);
            // Kind and Name must be non-empty, while Data may be null.
            Contract.Requires<ArgumentException>(!string.IsNullOrEmpty(notification.Kind));
            Contract.Requires<ArgumentException>(!string.IsNullOrEmpty(notification.Name));

            _notifications.Add(notification);
        }

        public void Dispose()
        {
            foreach (var catcher in _notificationCatchers)
            {
                // Each catcher gets its own list copy, so a change one catcher makes to its list
                // does not reach the others. The notification objects themselves are shared.
                catcher.Capture(new List<Notification>(_notifications));
            }

            // Captura lista de registros antes do final do ciclo foreach.
            var extensions = _extensions.Select(e => e.Value).ToList();

            // Necessário este laço pra liberar as referências dos contextos.
            foreach (var extension in extensions)
            {
                // Ao excluir o contexto, exclui referências cruzadas (para coletar o lixo, caso não tenha outras referências, por exemplo, injeções).
                if (extension != null) extension.Detach(this);
            }

            // Notifications are kept after Dispose; only the extensions are cleared.
            _extensions.Clear();
        }

        public class Notification
        {
            public string Kind { get; set; }

            public string Name { get; set; }

            public string Data { get; set; }
        }

        public class NotificationCatcherWrapper : IExtension<ExtensibleContext>
        {
            public INotificationCatcher Catcher { get; private set; }

            /// <summary>
            /// Wrapping lets a catcher be registered through Set, which accepts only extensions.
            /// </summary>
            public NotificationCatcherWrapper(INotificationCatcher catcher)
            {
                Catcher = catcher;
            }

            public void Attach(ExtensibleContext extension)
            {
                // Nop
            }

            public void Detach(ExtensibleContext extension)
            {
                // Nop
            }
        }

        public interface INotificationCatcher
        {
            void Capture(IEnumerable<Notification> notifications);
        }
    }
}
