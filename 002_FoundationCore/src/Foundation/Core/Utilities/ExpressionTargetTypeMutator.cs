/*
 * Rebuilds an expression tree against other types. Each parameter is replaced by a new one of the
 * type the converter picks, and each member access is re-pointed at the same-named property of the
 * converted type. Other node kinds go through the standard ExpressionVisitor, which rebuilds them
 * around the rewritten children. The parameter map lives on the instance, so a parameter stays
 * mapped across Visit calls on the same instance.
 */
namespace Foundation.Core.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Reflection;

    internal class ExpressionTargetTypeMutator : ExpressionVisitor
    {
        #region private fields

        private readonly Func<Type, Type> _typeConverter;

        /// <summary>
        /// Maps each original parameter to its replacement, so every reference in a tree gets the
        /// same new object; compiling a lambda whose body refers to a parameter object other than
        /// the one it declares fails.
        /// </summary>
        private readonly Dictionary<ParameterExpression, ParameterExpression> _parameters =
            new Dictionary<ParameterExpression, ParameterExpression>();

        #endregion

        #region constructor

        /// <summary>
        ///     ctor
        /// </summary>
        /// <param name="typeConverter">The type converter.</param>
        public ExpressionTargetTypeMutator(Func<Type, Type> typeConverter)
        {
            _typeConverter = typeConverter;
        }

        #endregion

        #region public methods

        /// <summary>
        ///     Visits the member.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        protected override Expression VisitMember(MemberExpression node)
        {
            if (node == null) throw new ArgumentNullException("node");

            var reflectedType = node.Member.ReflectedType;
            var convertedType = _typeConverter(reflectedType);

            // Only properties are matched by name. Field accesses and names absent from the
            // converted type fall to the branch below, which returns the original node without
            // visiting its inner expression.
            var property = convertedType.GetProperty(node.Member.Name);
            if (property == null)
            {
                // Se uma propriedade não existir na nova entidade, somente mantém o nó original
                return node;
            }

            // The inner expression is rewritten first, so x.Address.City is rebuilt from the new
            // parameter outward.
            var exp = Visit(node.Expression);
            var memberExpression = Expression.MakeMemberAccess(exp, property);
            return memberExpression;
        }

        /// <summary>
        ///     Visits the parameter.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        protected override Expression VisitParameter(ParameterExpression node)
        {
            if (node == null) throw new ArgumentNullException("node");

            var reflectedType = node.Type;
            ParameterExpression parameter;
            if (!_parameters.TryGetValue(node, out parameter))
            {
                parameter = Expression.Parameter(_typeConverter(reflectedType), node.Name);
                _parameters[node] = parameter;
            }
            return parameter;
        }

        #endregion
    }
}
