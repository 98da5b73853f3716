/*
 * Adapts Autofac to the locator interfaces: registrations go into a ContainerBuilder until Build
 * creates the container, and after that services are resolved from it. Setting the container makes
 * this instance the global Locator.Current, initializes BasicLocator, publishes the container to
 * AutofacContainer.IoCContainer and then calls every listener registered for initialization. A
 * registration made once a container exists throws, so all RegisterType, RegisterInstance and
 * RegisterGenericInstance calls must come before Build. One lock object guards both listener sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Builder;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Locator;

namespace Foundation.Core.BusinessLayer.ServiceLocator
{
    
	/// <summary>
	/// Wraps an Autofac open generic registration so its options can be chained through
	/// IDependencyBuilderNonGeneric; each method forwards to Autofac and returns this wrapper.
	/// </summary>
	public class AutoFacDependencyBuilderNonGeneric : IDependencyBuilderNonGeneric
    {
        private readonly Autofac.Builder.IRegistrationBuilder<object, Autofac.Builder.ReflectionActivatorData, Autofac.Builder.DynamicRegistrationStyle> _registrationBuilder;

        
		public AutoFacDependencyBuilderNonGeneric(Autofac.Builder.IRegistrationBuilder<object, Autofac.Builder.ReflectionActivatorData, Autofac.Builder.DynamicRegistrationStyle> registrationBuilder)
        {
            _registrationBuilder = registrationBuilder;
        }

        
		public IDependencyBuilderNonGeneric As(Type t)
        {
            _registrationBuilder.As(t);
            return this;
        }

        
		public IDependencyBuilderNonGeneric SingleInstance()
        {
            _registrationBuilder.SingleInstance();
            return this;
        }

        
		public IDependencyBuilderNonGeneric IfNotRegistered(Type type)
        {
            _registrationBuilder.IfNotRegistered(type);
            return this;
        }

        
		public IDependencyBuilderNonGeneric InstancePerLifetimeScope(){
			_registrationBuilder.InstancePerLifetimeScope ();
			return this;
		}

        
		public static IDependencyBuilderNonGeneric FromAutofac(Autofac.Builder.IRegistrationBuilder<object, Autofac.Builder.ReflectionActivatorData, Autofac.Builder.DynamicRegistrationStyle> registrationBuilder)
        {
            return new AutoFacDependencyBuilderNonGeneric(registrationBuilder);
        }
    }

	
	public class AutofacLocatorService : Locator, Foundation.Core.BusinessLayer.ServiceLocator.ILocator, IBasicLocator
    {
        private readonly object _lockObject = new object();
		/// <summary>
		/// Sets hold each delegate once, so registering the same listener twice still calls it only
		/// once.
		/// </summary>
		private readonly HashSet<Action<ILocator>> OnLocatorIsInitialized = new HashSet<Action<ILocator>>();
		private readonly HashSet<Action<IBasicLocator>> OnBasicLocatorIsInitialized = new HashSet<Action<IBasicLocator>>();

        public bool IsInitialized { get; set; }

        private IContainer _container;
        private ContainerBuilder _containerBuilder;

		
		public AutofacLocatorService() : this(null)
		{
		}

		
		/// <summary>
		/// A given container is adopted at once and the listeners fire; with null, a new
		/// ContainerBuilder collects registrations until Build.
		/// </summary>
		public AutofacLocatorService(IContainer container)
		{
            if (container != null)
            {
                SetContainer(container);
            }
            else
            {
                _containerBuilder = new ContainerBuilder();
            }
			
		}

		
		public void SetContainer(object container)
		{
			// The as cast yields null for an object that is not an IContainer, and the rest of the
			// method still runs with that null.
			_container = container as IContainer;
		    Locator.Current = this;
		    BasicLocator.Initialize(this);

            AutofacContainer.IoCContainer = _container;
            NotifyListenersForLocatorInitialized();
		}

        private void NotifyListenersForLocatorInitialized()
        {
            lock (_lockObject) {
                // The C# lock is reentrant, so a listener may register or unregister on the same
                // thread; looping over a ToList copy keeps the loop valid. ILocator listeners run
                // before IBasicLocator listeners.
                foreach (var action in OnLocatorIsInitialized.ToList())
                {
                    action.Invoke(this);
                }

                foreach (var action in OnBasicLocatorIsInitialized.ToList())
                {
                    action.Invoke(this);
                }
            }
        }

        public void RegisterOnLocatorIsInitialized(Action<ILocator> listener)
        {
            if (listener == null)
            {
                return;
            }

            lock (_lockObject)
            {
                // Removing before adding keeps a single entry per delegate, so a repeated
                // registration leaves the set as it was.
                UnregisterFromLocatorIsInitialized(listener);
                OnLocatorIsInitialized.Add(listener);
            }
        }

        public void RegisterOnLocatorIsInitialized(Action<IBasicLocator> listener)
        {
            if (listener == null)
            {
                return;
            }

            lock (_lockObject)
            {
                OnBasicLocatorIsInitialized.Remove(listener);
                OnBasicLocatorIsInitialized.Add(listener);
            }
        }

        public void UnregisterFromLocatorIsInitialized(Action<IBasicLocator> listener)
        {
            if (listener == null)
            {
                return;
            }

            lock (_lockObject)
            {
                OnBasicLocatorIsInitialized.Remove(listener);
            }
        }

        IEnumerable<Action<IBasicLocator>> IBasicLocator.GetAllOnInitializedListener()
        {
            lock (_lockObject)
            {
                return OnBasicLocatorIsInitialized.ToList();
            }
        }

        public void UnregisterFromLocatorIsInitialized(Action<ILocator> listener)
        {
            if (listener == null)
            {
                return;
            }

            lock (_lockObject)
            {
                OnLocatorIsInitialized.Remove(listener);
            }
        }

		
		public void Build()
		{
			
			// Once this runs, _containerBuilder is null and _container is set, so any further
			// registration reaches UpdateContainer through CreateContainerBuilder and throws.
			_container = _containerBuilder.Build ();
			SetContainer(_container);
			_containerBuilder = null;

			IsInitialized = true;

		}

		
		private void UpdateContainer()
		{
            

			// Autofac 9 can't update a built container: registrations made now would be lost silently.
			throw new InvalidOperationException("The locator is already built: register types before Build().");
		}

        public IEnumerable<Action<ILocator>> GetAllOnInitializedListener()
        {
            lock (_lockObject)
            {
                return OnLocatorIsInitialized;
            }
        }

        #region Public methods

        public T Resolve<T>() where T : class
        {
            // Resolves from the container set by Build or SetContainer; Autofac throws
            // ComponentNotRegisteredException for a T that was not registered.
            return _container.Resolve<T>();
        }

        public ILocatorDependencyBuilder<TService> RegisterType<TService>() where TService : class
        {
            return AutofacLocatorDependencyBuilder<TService, ConcreteReflectionActivatorData, SingleRegistrationStyle>.FromAutofac(CreateContainerBuilder().RegisterType<TService>());
        }

        public IDependencyBuilderNonGeneric RegisterGenericInstance(Type myType)
        {
            return AutoFacDependencyBuilderNonGeneric.FromAutofac(CreateContainerBuilder().RegisterGeneric(myType));
        }

        public ILocatorDependencyBuilder<TService> RegisterInstance<TService>(TService instance) where TService : class
        {
            return AutofacLocatorDependencyBuilder<TService, SimpleActivatorData, SingleRegistrationStyle>.FromAutofac(CreateContainerBuilder().RegisterInstance(instance));
        }

        private ContainerBuilder CreateContainerBuilder()
        {
            // Once a container exists, every registration attempt throws before the builder is
            // touched.
            if (_container != null)
            {
                UpdateContainer();
            }

            // Creates the builder only when none exists yet; otherwise all registrations go into
            // the same builder.
            _containerBuilder = _containerBuilder ?? new ContainerBuilder();
            return _containerBuilder;
        }

        public TService CreateInstance<TService>() where TService : class
        {
            // Each call begins a new lifetime scope and resolves from it, so a service registered
            // per lifetime scope gets a new instance on each call.
            ILifetimeScope scope = _container.BeginLifetimeScope();
            return scope.Resolve<TService>();
        }

        #endregion

        public bool IsRegistered<TInterface>() where TInterface : class
        {
            // Copies the field into a local once; before any container exists this returns false
            // instead of throwing.
            var container = _container;
            return container != null && container.IsRegistered<TInterface>();
        }

	}
}
