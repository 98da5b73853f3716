/*
 * Keeps one process-wide IBasicLocator in a static field. When a new locator replaces the current
 * one, the on-initialized listeners registered on the old one move to the new one, so earlier
 * registrations are not lost.
 */
namespace Foundation.Core.BusinessLayer.Locator
{
    using System;
    using System.Linq;

    public class BasicLocator
    {
        private static IBasicLocator _currentBasic;

        protected BasicLocator()
        {
        }

        public static IBasicLocator CurrentBasic
        {
            get
            {
                return _currentBasic;
            }

            // The setter is protected, so outside code has to go through Initialize. When null is
            // assigned, migration is skipped and the current locator is simply cleared.
            protected set
            {
                if (value != null)
                {
                    MigrateOnInitializedListener(value);
                }

                _currentBasic = value;
            }
        }

        /// <summary>
        /// Listeners are read from the locator that is still current, so this must run before
        /// _currentBasic is overwritten. ToList takes a snapshot, so registering on the new locator
        /// does not change the sequence being enumerated.
        /// </summary>
        private static void MigrateOnInitializedListener(IBasicLocator newLocator)
        {
            var onInitListener = _currentBasic?.GetAllOnInitializedListener();
            if (onInitListener == null)
            {
                return;
            }

            foreach (Action<IBasicLocator> action in onInitListener.ToList())
            {
                newLocator.RegisterOnLocatorIsInitialized(action);
            }
        }

        public static void Initialize(IBasicLocator basicLocator)
        {
            CurrentBasic = basicLocator;
        }
    }
}
