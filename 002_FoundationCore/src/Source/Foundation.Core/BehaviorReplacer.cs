/*
 * Holds a per-thread override of a shared default. Replace and RestoreDefaultBehavior affect only
 * the calling thread, and other threads keep seeing the default.
 */
using System.Threading;
using Foundation.Core.Utilities;

namespace Foundation.Core
{
    public class BehaviorReplacer<T> where T : class
    {
        private readonly ThreadLocal<T> _threadStorer;
        private readonly T _defaultBehavior;

        public BehaviorReplacer(T defaultBehavior)
        {
            _threadStorer = new ThreadLocal<T>();
            _defaultBehavior = defaultBehavior;
        }

        public void Replace(T value)
        {
            // Replacing with null makes Retrieve return null on this thread rather than the
            // default, because the value then counts as created.
            _threadStorer.Value = value;
        }

        public void RestoreDefaultBehavior()
        {
            _threadStorer.Value = _defaultBehavior;
        }

        // Se nenhum valor foi definido nesta thread, retorna o comportamento padrão.
        public T Retrieve()
        {
            return _threadStorer.IsValueCreated ? _threadStorer.Value : _defaultBehavior;
        }
    }
}
