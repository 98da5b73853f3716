namespace Foundation.Core.Utilities
{
    using System;
    using System.Linq.Expressions;
    using System.Reflection;

    /// <summary>
    /// TEntity has no constraint here. The EntityBase restriction is only enforced when the
    /// instance is obtained through Utility.ToEntity.
    /// </summary>
    public class EntityUtility<TEntity>
    {

        /// <summary>
        /// Gets the property information represented by the received expression.
        /// </summary>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="expression">The expression.</param>
        /// <returns></returns>
        public PropertyInfo GetProperty<TProperty>(Expression<Func<TEntity, TProperty>> expression)
        {
            if (expression == null) throw new ArgumentNullException("expression");

            var actual = expression.Body as MemberExpression;
            if (actual == null)
            {
                // A body that is neither a member access nor a unary node throws
                // InvalidCastException.
                var unary = (UnaryExpression) expression.Body;
                actual = unary.Operand as MemberExpression;
            }

            // A field access yields null here, because the member is not a PropertyInfo.
            return actual.Member as PropertyInfo;
        }
    }

    public static class Utility
    {
        /// <summary>
        /// Returns the Entity based on the related type passed as parameter.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <returns></returns>
        public static EntityUtility<TEntity> ToEntity<TEntity>() where TEntity : EntityBase
        {
            // The instance holds no state, so a new one per call is enough.
            return new EntityUtility<TEntity>();
        }
    }
}
