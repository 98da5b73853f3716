/*
 * IInjector backed by a SimpleInjector Container. The constructor builds the container once: it
 * loads each module in order and registers every binding, mapping Singleton scope to
 * Lifestyle.Singleton and any other scope to Transient. Resolve asks the container for an instance
 * and rethrows activation failures as InjectException, while other exceptions pass through.
 */
using System;
using Foundation.Core.Utilities;
using SimpleInjector;
using SimpleInjector.Advanced;

namespace Foundation.Core.Inject
{
    internal class SimpleInjector : IInjector, IDisposable
    {
        #region Fields

        private Container _container;
        private readonly IModule[] _modules;

        #endregion

        #region Constructors

        public SimpleInjector(params IModule[] modules)
        {
            _modules = modules;
            Configure();           
        }

        #endregion

        #region Methods

        private void Configure()
        {
            _container = new Container();

            _container.Options.ConstructorResolutionBehavior = new LeastParametersConstructorResolutionBehavior();
            _container.Options.EnableAutoVerification = false; // resolve as before SimpleInjector 5: no diagnostics on first resolve
            
            foreach (var module in _modules)
            {                
                // Null entries in the module list are skipped rather than rejected.
                if (module == null) continue;

                module.ModuleLoad();
                
                foreach (var bind in module.Bindings)
                {
                    var lifestyle = bind.Scope == InjectScope.Singleton ? Lifestyle.Singleton : Lifestyle.Transient;                    
                    // Constants are registered as instances and so ignore Scope. A binding with
                    // neither a constant nor a method falls back to ConcreteType. Two modules
                    // binding the same base type make the container throw here, since overriding
                    // registrations is not enabled.
                    if (bind.Constant != null) _container.RegisterInstance(bind.BaseType, bind.Constant);
                    else if (bind.ConstructMethod != null) _container.Register(bind.BaseType, bind.ConstructMethod, lifestyle);
                    else _container.Register(bind.BaseType, bind.ConcreteType, lifestyle);  
                }                                                                          
            }
        }
        
        #endregion
        
        #region IInjector Implementation

        public T Resolve<T>()
        {
            return (T)Resolve(typeof(T));
        }

        public object Resolve(Type type)
        {
            Contract.Requires<ArgumentNullException>(type != null);            
            try
            {
                return _container.GetInstance(type);
            }
            catch (ActivationException e)
            {
                throw new InjectException("Não foi possível criar a instância, pois a injeção de dependência não foi configurada adequadamente.", e); 
            }            
        }
        #endregion
        
        #region IDisposable Implementation

        public void Dispose()
        {
            _container = null;
        }

        #endregion
    }
}
