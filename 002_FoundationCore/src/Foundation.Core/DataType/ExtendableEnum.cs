/*
 * Base for enum-like classes whose instances wrap a non-null value and register themselves in a
 * static registry keyed by their concrete subclass. Each construction adds the instance and
 * rejects a value the subclass already uses. DefinedValuesOf forces the subclass's static fields
 * to initialize before returning a copy of its registered instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Core.Utilities;

namespace Foundation.Core.DataType
{
    [Serializable]
    public abstract class ExtendableEnum<T>
    {
        #region Static Fields

        /// <summary>
        /// Static inside the generic class, so each T has its own registry; lists are keyed by
        /// concrete subclass, which lets two subclasses reuse a value.
        /// </summary>
        private static readonly IDictionary<Type, IList<ExtendableEnum<T>>> Values = new Dictionary<Type, IList<ExtendableEnum<T>>>();

        #endregion

        #region Fields

        private readonly T _value;

        #endregion

        #region Properties

        public T Value { get { return _value; } }

        #endregion

        #region Constructors

        protected ExtendableEnum(T value)
        {
            Contract.Requires<ArgumentNullException>(!ReferenceEquals(value, null), "value");
            _value = value;
            AddValue(this);
        }

        #endregion

        #region Methods

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Compares only the hash codes of the wrapped values, so instances of different subclasses
        /// with equal values are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var extendableEnum = obj as ExtendableEnum<T>;
            if (extendableEnum == null)
            {
                return false;
            }
            return GetHashCode() == extendableEnum.GetHashCode();
        }

        /// <summary>
        /// Example: creating a third instance with value 2, after values 1 and 2, throws
        /// ArgumentException whose message lists "1, 2".
        /// </summary>
        private static void AddValue(ExtendableEnum<T> value)
        {
            var list = DefinedValuesOf(value.GetType()).ToList();
            if (!list.Any())
            {
                Values.Add(value.GetType(), new List<ExtendableEnum<T>>());
            }

            if (list.Select(e => e.Value).Contains(value.Value))
            {
                var list2 = string.Join(", ", list.Select(e => e.Value));
                throw new ArgumentException(
                    string.Format("Esta enumeração já possui o valor informado \"{0}\", tente algum valor que não esteja na lista: [{1}].", value, list2));
            }

            Values[value.GetType()].Add(value);
        }

        /// <summary>
        /// Reading the first public field with a null target makes the runtime run the type's
        /// static initializer, so instances declared as static fields exist before the registry is
        /// read.
        /// </summary>
        private static void CheckInitialized(Type enumType)
        {
            if (enumType == null)
            {
                return;
            }
            var field = enumType.GetFields().FirstOrDefault(); 
                
            if (field != null)
            {
                field.GetValue(null);
            }
        }

        public static IEnumerable<ExtendableEnum<T>> DefinedValuesOf(Type extendableEnumType)
        {
            CheckInitialized(extendableEnumType);
            if (extendableEnumType == null || !typeof(ExtendableEnum<T>).IsAssignableFrom(extendableEnumType))
            {
                return new ExtendableEnum<T>[] { };
            }
            if (!Values.ContainsKey(extendableEnumType))
            {
                return new ExtendableEnum<T>[] { };
            }
            return new List<ExtendableEnum<T>>(Values[extendableEnumType]);
        }

        /// <summary>
        /// Always queries the ExtendableEnum&lt;int&gt; registry, whatever T is, and casts each
        /// entry.
        /// </summary>
        public static IEnumerable<TExtendableEnum> DefinedValuesOf<TExtendableEnum>() where TExtendableEnum : ExtendableEnum<int>
        {
            return ExtendableEnum<int>.DefinedValuesOf(typeof(TExtendableEnum)).Cast<TExtendableEnum>();
        }

        #endregion
    }
}
