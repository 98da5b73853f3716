namespace Foundation.Core.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Foundation.Core.DataType;

    public static class TypeExtensions
    {
        /// <summary>
        ///     Reflection utility method to get a property type.
        /// </summary>
        /// <param name="source">The source object used to search the property.</param>
        /// <param name="propertyName">The name of the property that will have its type returned.</param>
        /// <returns></returns>
        public static Type GetPropertyType(this Type source, string propertyName)
        {
            // Only public properties are considered. GetProperty throws AmbiguousMatchException
            // when more than one property has the name.
            var property = source.GetProperty(propertyName);
            if (property == null) throw new InvalidOperationException("O tipo informado não contém a propriedade passada por parâmetro");
            return property.PropertyType;
        }


        /// <summary>
        /// Retorna o tipo da <see cref="EntityBase"/> de uma coleção.
        /// </summary>
        public static Type GetEntityCollectionType(this Type collectionType)
        {
            if (!IsEntityCollection(collectionType))
            {
                throw new InvalidOperationException("O tipo passado não é uma coleção de um tipo herdado de EntityBase");
            }

            // The element type is read from the collection type's own first generic argument, so
            // List<Order> gives Order.
            return collectionType.GetGenericArguments().First();
        }

        public static bool IsEntity(this Type entityType)
        {
            return typeof (EntityBase).IsAssignableFrom(entityType);
        }

        public static bool IsEntityCollection(this Type entityType)
        {
            // Relies on IEnumerable<out T> covariance, so List<Order> passes when Order derives
            // from EntityBase. Collections of value types never pass.
            return typeof (IEnumerable<EntityBase>).IsAssignableFrom(entityType);
        }

        public static bool IsEnum(this Type enumType)
        {
            // True for System.Enum itself as well as for concrete enum types.
            return typeof (Enum).IsAssignableFrom(enumType);
        }

        public static bool IsExtendableEnum(this Type enumType)
        {
            // Only ExtendableEnum<int> and types assignable to it match. A different type argument
            // does not.
            return typeof(ExtendableEnum<int>).IsAssignableFrom(enumType);
        }
        public static bool IsNullable(this Type nullableType)
        {
            // True for the open Nullable<> definition as well as for closed types like int?.
            return (nullableType.IsGenericType && nullableType.GetGenericTypeDefinition() == typeof (Nullable<>));
        }

        public static bool IsNullableOfType<T>(this Type nullableType)
        {
            return nullableType.IsNullable() && nullableType.GetGenericArguments().First().IsOfType<T>();
        }

        public static bool IsOfType<T>(this Type type)
        {
            // Exact match only. Subtypes do not count, unlike IsAssignableFrom<T>.
            return type.Equals(typeof (T));
        }

        public static bool IsAssignableFrom<T>(this Type type)
        {
            // Reads as "type can hold a T", so typeof(object).IsAssignableFrom<string>() is true.
            return type.IsAssignableFrom(typeof (T));
        }

        public static bool IsDateTime(this Type dateTimeType)
        {
            return dateTimeType.IsOfType<DateTime>() || dateTimeType.IsNullableOfType<DateTime>();
        }

        /// <summary>
        ///     Retorna as propriedades de uma entidade que são coleção de <see cref="EntityBase"/>.
        /// </summary>
        /// <param name="entityType">Tipo da entidade na qual se irá procurar as propriedades.</param>
        public static IEnumerable<PropertyInfo> GetEntityCollectionProperties(this Type entityType)
        {
            var entityProperties = entityType.GetProperties()
                .Where(prop => prop.PropertyType.IsEntityCollection());

            // Returns null rather than an empty sequence, so callers must check for null. The
            // returned query calls GetProperties again each time it is enumerated.
            return entityProperties.Any() ? entityProperties : null;
        }
    }
}
