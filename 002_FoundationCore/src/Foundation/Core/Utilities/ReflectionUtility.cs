namespace Foundation.Core.Utilities
{
    using System;
    using System.Globalization;
    using System.Reflection;

    public static class ReflectionUtility
    {
        #region initialization methods

        /// <summary>
        /// These fields are internal and writable so code in this assembly can replace how objects
        /// are created. Every CreateObject overload, and Instantiate, goes through one of these two
        /// fields.
        /// </summary>
        internal static Func<Type, object[], object> DefaultActionToCreateObject = ((typeToCreate, constructorParameters) => Activator.CreateInstance(typeToCreate, constructorParameters));
        internal static Func<Type, BindingFlags, object[], object> DefaultActionToCreateObjectWithBindingFlags = ((typeToCreate, flags, constructorParameters) => Activator.CreateInstance(typeToCreate, flags, null, constructorParameters, CultureInfo.CurrentCulture));

        internal static Func<Type, object[], object> DefaultInitializeAction
        {
            // The method group binds to the Activator.CreateInstance(Type, params object[])
            // overload, which matches the initial value above.
            get { return Activator.CreateInstance; }
        }

        internal static Func<Type, BindingFlags, object[], object> DefaultInitializeWithFlagsAction
        {
            // Uses a null binder and the current culture, which matches the initial value of the
            // flags hook.
            get { return ((type, flags, parameters) => Activator.CreateInstance(type, flags, null, parameters, CultureInfo.CurrentCulture)); }
        }

        /// <summary>
        /// Puts both hooks back to their startup behaviour. A replaced hook stays in effect for
        /// every caller until this runs.
        /// </summary>
        internal static void RestoreInitializeAction()
        {
            DefaultActionToCreateObject = DefaultInitializeAction;
            DefaultActionToCreateObjectWithBindingFlags = DefaultInitializeWithFlagsAction;
        }

        /// <summary>
        /// Creates an object of the chosen type. It's crucial to use this method to create any object that will be used by the System.
        /// This method allows to the injection of code to create any class, it's a mecanism to overwrite the default code and turns the system much more
        /// flexible in term of object creating.
        /// </summary>
        /// <param name="typeToCreate">The type to create.</param>
        /// <param name="constructorParameters">The constructor parameters.</param>
        /// <returns></returns>
        public static object CreateObject(Type typeToCreate, params object[] constructorParameters)
        {
            // Checked before the hook is called, so a replaced hook never receives a null type.
            if (typeToCreate == null)
            {
                throw new ArgumentNullException("typeToCreate");
            }

            // With no constructor arguments the array is empty and the parameterless constructor
            // is used. A single literal null argument binds as the array itself and has the same
            // effect.
            return DefaultActionToCreateObject(typeToCreate, constructorParameters);
        }

        /// <summary>
        /// Use flags such as Instance | NonPublic to reach non-public constructors.
        /// </summary>
        public static object CreateObject(Type typeToCreate, BindingFlags bindingFlags, params object[] constructorParameters)
        {
            if (typeToCreate == null)
            {
                throw new ArgumentNullException("typeToCreate");
            }

            return DefaultActionToCreateObjectWithBindingFlags(typeToCreate, bindingFlags, constructorParameters);
        }

        public static T CreateObject<T>(params object[] constructorParameters)
        {
            return (T) CreateObject(typeof (T), constructorParameters);
        }

        /// <summary>
        /// A leading BindingFlags argument binds to this overload rather than being passed as a
        /// constructor argument, because the identity conversion wins overload resolution.
        /// </summary>
        public static T CreateObject<T>(BindingFlags bindingFlags, params object[] constructorParameters)
        {
            return (T) CreateObject(typeof (T), bindingFlags, constructorParameters);
        }

        public static T Instantiate<T>(Type typeToCreate, params object[] constructorParameters)
        {
            Contract.Requires<ArgumentNullException>(typeToCreate != null, "typeToCreate");
            // typeToCreate must be T itself or a type that derives from or implements T.
            Contract.Requires<ArgumentException>(typeof(T).IsAssignableFrom(typeToCreate), string.Format("O tipo informado \"{0}\" deve ser um subtipo de \"{1}\".", typeToCreate.FullName, typeof(T).FullName));

            return (T)CreateObject(typeToCreate, constructorParameters);
        }

        #endregion

        #region extension methods

        /// <summary>
        /// Looks up the field on the static type T, not on the runtime type of source. Private
        /// fields declared on base classes are not returned.
        /// </summary>
        public static FieldInfo GetPrivateField<T>(this T source, string fieldName)
        {
            return typeof (T).GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        #endregion

        #region static utility methods

        /// <summary>
        /// Determines whether a type can be bonded to a base type informed into parameter.
        /// </summary>
        /// <param name="baseType">The base type to be checked.</param>
        /// <param name="concreteType">The type to be checked.</param>
        /// <returns>
        /// It'll return true if the baseType is assignable to checked type, for instance: if I'm checking <see cref="IComparable"/> and I invoke the method passing "typeof (int)" as argument, the result will be true. But if I invoke the method passing "typeof(object)" the result will be false. 
        /// </returns>
        public static bool IsBindConsistent(Type baseType, Type concreteType)
        {
            Contract.Requires<ArgumentNullException>(baseType != null);
            Contract.Requires<ArgumentNullException>(concreteType != null);

            // Both types must be open generic definitions, or both must be non-definitions.
            // IsBindConsistent(typeof(IList<>), typeof(List<int>)) is false.
            if (baseType == concreteType)
            {
                return true;
            }

            return IsAssignableFrom(baseType, concreteType);
        }

        private static bool IsAssignableFrom(Type baseType, Type concreteType)
        {
            if (baseType.IsGenericTypeDefinition ^ concreteType.IsGenericTypeDefinition)
            {
                return false;
            }

            return baseType.IsGenericTypeDefinition ? IsAssignableFromGenericDefinition(baseType, concreteType) : baseType.IsAssignableFrom(concreteType);
        }

        public static bool IsAssignableFromGenericDefinition(Type baseType, Type concreteType)
        {
            // if base type is interface, then we look it up by name among the interfaces of the concrete type and compare their generic definitions, if not, we check the base type of the concrete type.
            if (baseType.IsInterface)
            {
                // The name includes the generic arity, such as "IList`1", and ignores the
                // namespace. The generic definition check below rejects a same-named interface
                // from another namespace.
                var interfaceType = concreteType.GetInterface(baseType.Name);

                return interfaceType != null && interfaceType.GetGenericTypeDefinition() == baseType.GetGenericTypeDefinition();
            }

            // If we reached the Object type, so we return false, since the generic method hadn't found a definition that would fulfill conditions
            if (concreteType == null || concreteType == typeof(Object))
            {
                return false;
            }

            // A concrete type such as MyList : List<int> matches List<> when the walk reaches its
            // base List<int>.
            if (concreteType.IsGenericType && concreteType.GetGenericTypeDefinition() == baseType)
            {
                return true;
            }

            return IsAssignableFromGenericDefinition(baseType, concreteType.BaseType);
        }
        #endregion
    }
}
