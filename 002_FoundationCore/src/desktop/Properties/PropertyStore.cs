using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Foundation.Core
{
    /// <summary>
    /// Backs the settings classes. It keeps a lock-guarded dictionary of values keyed by the
    /// caller's property name, which [CallerMemberName] supplies. Get returns a stored value only
    /// when it matches T. Set stores the value and then calls OnPropertyChanged, which it does even
    /// when the value is unchanged.
    /// </summary>
    public class PropertyStore : NotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _dictionary = new Dictionary<string, object>();

        protected T Get<T>(T defaultValue = default, [CallerMemberName] string propertyName = "")
        {
            lock (_dictionary)
            {
                // Reading never stores the default. A stored null or a value of another type fails
                // the `is T` check, so the default is returned: a string property set to null
                // reads back "" or its given default.
                if (_dictionary.TryGetValue(propertyName, out var value) && value is T retValue)
                {
                    return retValue;
                }
            }

            return defaultValue;
        }

        protected void Set<T>(T value, [CallerMemberName] string propertyName = "")
        {
            lock (_dictionary)
            {
                // Set adds a key that is absent and overwrites one that exists, so a property has
                // only one entry however often it is set.
                if (_dictionary.ContainsKey(propertyName))
                    _dictionary[propertyName] = value;

                else
                    _dictionary.Add(propertyName, value);
            }

            // The notification runs after the lock is released, so handlers that read or write
            // properties on this store do not run while the dictionary is locked.
            OnPropertyChanged(propertyName);
        }
    }
}
