/*
 * Base for injection modules. A subclass's Load calls Bind, then ToClass, ToConstant or ToMethod
 * and optionally Scoped, to fill a map from base type to binding. ModuleLoad runs Load and then
 * the post-load attachments under a lock, and the container afterwards reads Bindings. Dispose
 * clears the map, after which ModuleLoad would load again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Core.Utilities;

namespace Foundation.Core.Inject
{
    public abstract class ModuleBase : IModule, IBindable, IDisposable
    {
        #region Private Class

        /// <summary>
        /// A binding may be given several targets, since each setter records only its own. The
        /// container prefers Constant, then ConstructMethod, then ConcreteType.
        /// </summary>
        private class BindingImpl : IBinding
        {
            #region Attributes

            public Type BaseType { get; private set; }
            public Type ConcreteType { get; private set; }
            public InjectScope Scope { get; private set; }
            public object Constant { get; private set; }
            public Func<object> ConstructMethod { get; private set; }

            #endregion

            #region Constructors

            public BindingImpl(Type baseType)
            {
                Contract.Requires<ArgumentNullException>(baseType != null);
                BaseType = baseType;
            }

            #endregion

            #region Methods
            
            /// <summary>
            /// Interfaces also report IsAbstract, so the target must be a concrete class that
            /// ReflectionUtility.IsBindConsistent accepts for the base type.
            /// </summary>
            public IBinding ToClass(Type type)
            {                
                Contract.Requires<ArgumentNullException>(type != null);
                if (type.IsAbstract)
                {
                    throw new BindingException(string.Format("O tipo informado \"{0}\" é um tipo abstrato e não pode ser instanciado.", type.FullName));
                }
                if (!ReflectionUtility.IsBindConsistent(BaseType, type))
                {
                    throw new BindingException(string.Format("O tipo informado \"{0}\" não é da mesma hierarquia do tipo base \"{1}\".", type.FullName, BaseType.FullName));
                }
                ConcreteType = type;
                return this;
            }

            public IBinding ToClass<T>() where T : class
            {
                return ToClass(typeof(T));
            }

            /// <summary>
            /// The check uses the constant's runtime type; binding Stream to a MemoryStream
            /// instance, for example, passes.
            /// </summary>
            public IBinding ToConstant(object constant)
            {
                Contract.Requires<ArgumentNullException>(constant != null);
                if (!BaseType.IsInstanceOfType(constant))
                {
                    throw new BindingException(string.Format("O tipo informado \"{0}\" não é da mesma hierarquia do tipo base \"{1}\".", constant.GetType().FullName, BaseType.FullName));
                }
                Constant = constant;
                return this;
            }

            /// <summary>
            /// Only TConcrete is checked against the base type; the objects the method later
            /// returns are not checked here.
            /// </summary>
            public IBinding ToMethod<TConcrete>(Func<TConcrete> constructMethod) where TConcrete : class
            {
                Contract.Requires<ArgumentNullException>(constructMethod != null);
                if (!ReflectionUtility.IsBindConsistent(BaseType, typeof(TConcrete)))
                {
                    throw new BindingException(string.Format("O tipo informado \"{0}\" não é da mesma hierarquia do tipo base \"{1}\".", typeof(TConcrete).FullName, BaseType.FullName));
                }
                ConstructMethod = constructMethod;
                return this;
            }

            /// <summary>
            /// Rejects values outside the declared InjectScope members, such as a cast integer.
            /// Without this call Scope keeps its default value.
            /// </summary>
            public IBinding Scoped(InjectScope scope)
            {
                if (!Enum.IsDefined(typeof(InjectScope), scope))
                {
                    throw new ArgumentOutOfRangeException(scope.ToString());
                }
                Scope = scope;
                return this;
            }

            #endregion
        }

        #endregion
        
        #region Fields

        private IDictionary<Type, IBinding> _bindings;
        private readonly object mutex = new object();
        /// <summary>
        /// These callbacks run after Load inside ModuleLoad and can only be added while the module
        /// has no bindings.
        /// </summary>
        private IList<BindAttachment> postLoadAttachments;

        #endregion
        
        #region Constructors

        protected ModuleBase()
        {
            _bindings = new Dictionary<Type, IBinding>();
            postLoadAttachments = new List<BindAttachment>();
        }

        #endregion

        #region Methods
        
        public abstract void Load();

        /// <summary>
        /// Binding a type again replaces the earlier binding, so the last Bind for a type wins.
        /// </summary>
        public IBinding Bind(Type type)
        {
            Contract.Requires<ArgumentNullException>(type != null);
            IBinding bind = new BindingImpl(type);
            if (_bindings.ContainsKey(type))
            {
                _bindings[type] = bind;
            }
            else
            {
                _bindings.Add(bind.BaseType, bind);
            }
            return bind;
        }

        public IBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        /// <summary>
        /// The loaded check is whether any binding exists. If Load binds nothing, a later call runs
        /// Load and every attachment again.
        /// </summary>
        public void ModuleLoad()
        {            
            lock(mutex)
            {
                if (Bindings.Any()) return;
                Load();
                foreach (var attachment in postLoadAttachments)
                {
                    attachment(this);
                }
            }
        }

        public void AddPostLoadAttachment(BindAttachment attachment)
        {
            Contract.Requires<ArgumentNullException>(attachment != null);
            if (Bindings.Any()) 
            {
                throw new BindingException(string.Format("O módulo \"{0}\" já foi carregado. Bindings não podem ser adicionado depois da carga do módulo.", this.Name));
            }
            postLoadAttachments.Add(attachment);
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Only the bindings are cleared; the attachments stay and run again on the next
        /// ModuleLoad.
        /// </summary>
        public void Dispose()
        {
            lock (mutex)
            {
                _bindings.Clear();
            }
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Returns the live values view of the map, so it reflects later Bind or Dispose calls.
        /// </summary>
        public IEnumerable<IBinding> Bindings
        {
            get { return _bindings.Values; }
        }        

        public abstract string Name { get; }

        #endregion
    }
}
