/*
 * Holds the process-wide current locator and adapts typed Autofac registration builders to
 * ILocatorDependencyBuilder. Current is created on first read as an AutofacLocatorService, and
 * only subclasses can replace it. Replacing it copies the initialization listeners from the old
 * locator to the new one, so code that subscribed early still hears about the later
 * initialization.
 */
using Autofac;
using Foundation.Core.BusinessLayer.Configuration;
using System;
using System.Linq;

namespace Foundation.Core.BusinessLayer.ServiceLocator
{
    
    public class Locator
    {
        private static ILocator _current;
		
        protected Locator()
        {
        }

        
        public static ILocator Current
        {
            get
            {
                // The AutofacLocatorService constructor with no container does not set Current, so
                // this assignment is what makes the default locator current.
                if (_current == null)
                {
                    _current = new AutofacLocatorService();
                }
                return _current;
            }
            protected set
            {
                // Listeners migrate before _current changes, because MigrateOnInitializedListener
                // reads the old locator from _current. Setting null skips the migration and clears
                // the field, so the next read creates a new default locator.
                if (value != null)
                    MigrateOnInitializedListener(value);
                _current = value;
            }
        }

        private static void MigrateOnInitializedListener(ILocator newLocator)
        {
			var oldLocator = _current;
            if (oldLocator == null)
            {
                return;
            }

            var listenerToMigrate = oldLocator.GetAllOnInitializedListener();
			if(listenerToMigrate == null){
				return;
			}

			// A copy is iterated because the new locator can be the same instance as the old one,
			// as when SetContainer runs on the current locator; registration there removes and
			// re-adds each listener in the very set being read.
			foreach(var listener in listenerToMigrate.ToList()){
				newLocator.RegisterOnLocatorIsInitialized(listener);
			}

        }

    }

    

    
    /// <summary>
    /// Generic counterpart of AutoFacDependencyBuilderNonGeneric: each option forwards to the
    /// wrapped Autofac registration builder and returns this for chaining, while the registration
    /// itself is already in the ContainerBuilder.
    /// </summary>
    public class AutofacLocatorDependencyBuilder<TService, TLimit, TActivator> : ILocatorDependencyBuilder<TService>
        where TService : class
    {
        private Autofac.Builder.IRegistrationBuilder<TService, TLimit, TActivator> _registrationBuilder;

        
		public AutofacLocatorDependencyBuilder(Autofac.Builder.IRegistrationBuilder<TService, TLimit, TActivator> registrationBuilder)
        {
            _registrationBuilder = registrationBuilder;
        }

        
		public ILocatorDependencyBuilder<TService> As<TInterface>()
        {
            _registrationBuilder.As<TInterface>();
            return this;
        }

        
		public ILocatorDependencyBuilder<TService> As(Type type)
        {
            _registrationBuilder.As(type);
            return this;
        }

        
		public ILocatorDependencyBuilder<TService> SingleInstance()
        {
            _registrationBuilder.SingleInstance();
            return this;
        }

        
		public ILocatorDependencyBuilder<TService> IfNotRegistered(Type type)
        {
            _registrationBuilder.IfNotRegistered(type);
            return this;
        }

        
		public ILocatorDependencyBuilder<TService> InstancePerLifetimeScope()
        {
            _registrationBuilder.InstancePerLifetimeScope();
            return this;
        }

        
		public static ILocatorDependencyBuilder<TService> FromAutofac(Autofac.Builder.IRegistrationBuilder<TService, TLimit, TActivator> registrationBuilder)
        {
            return new AutofacLocatorDependencyBuilder<TService, TLimit, TActivator>(registrationBuilder);
        }
    }
}
