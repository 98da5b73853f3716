/*
 * Builds and inspects LINQ expression trees over entity types. It pulls property metadata out of
 * accessor lambdas, builds equality filters and property lambdas from names or members, and
 * retargets predicates to another type through ExpressionTargetTypeMutator. The three MakeFilter
 * overloads each resolve a member their own way and then all call InternalMakeFilter. The
 * string-representation methods walk member chains through TryFindMemberExpression. The class
 * keeps no state.
 */
namespace Foundation.Core.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Reflection;

    public static class ExpressionUtility
    {
        #region public methods

        public static PropertyInfo GetPropertyInfo<TSource, TProperty>(Expression<Func<TSource, TProperty>> propertyLambda)
        {
            // Passes TSource as the owner, so the body must be a plain property access on TSource
            // or a base of it, as checked in GetLambdaPropertyInfo.
            return GetLambdaPropertyInfo(typeof (TSource), propertyLambda);
        }

        public static string GetPropertyName(LambdaExpression expression)
        {
            if (expression == null) throw new ArgumentNullException("expression");

            // A body such as x => (object)x.Age arrives wrapped in a Convert node, so the member
            // is taken from the unary operand; any other body shape makes the cast below throw
            // InvalidCastException.
            var actual = expression.Body as MemberExpression;
            if (actual == null)
            {
                var unary = (UnaryExpression) expression.Body;
                actual = unary.Operand as MemberExpression;
            }

            return actual.Member.Name;
        }

        /// <summary>
        /// Transforms the predicate lambda.
        /// </summary>
        /// <typeparam name="TOldTarget">The type of the old target.</typeparam>
        /// <typeparam name="TNewTarget">The type of the new target.</typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="predicate">The predicate.</param>
        /// <returns></returns>
        public static Expression<Func<TNewTarget, TProperty>> TransformPredicateLambda<TOldTarget, TNewTarget, TProperty>(Expression<Func<TOldTarget, TProperty>> predicate)
        {
            // An Expression<T> is always a LambdaExpression, so this branch is reached only for a
            // null predicate, which is reported as NotSupportedException.
            var lambda = predicate as LambdaExpression;
            if (lambda == null)
            {
                throw new NotSupportedException();
            }

            // The converter ignores its argument, so every member access in the body, nested ones
            // such as x.Address.City included, is looked up by name on TNewTarget; a name missing
            // there leaves that node as it was.
            var visitor = new ExpressionTargetTypeMutator(t => typeof (TNewTarget));
            var expression = visitor.Visit(predicate.Body);

            // Visiting the parameter after the body returns the same new ParameterExpression the
            // mutator cached while rewriting the body, so the lambda's parameter and the body's
            // references are one object.
            var parameter = (ParameterExpression) visitor.Visit(lambda.Parameters[0]);

            var transformedExpression = Expression.Lambda<Func<TNewTarget, TProperty>>(
                expression, lambda.Name, lambda.TailCall, new[] {parameter}
                );

            return transformedExpression;
        }

        /// <summary>
        /// Transforms the predicates collection.
        /// </summary>
        /// <typeparam name="TOldTarget">The type of the old target.</typeparam>
        /// <typeparam name="TNewTarget">The type of the new target.</typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="predicates">The predicates.</param>
        /// <returns></returns>
        public static IList<Expression<Func<TNewTarget, TProperty>>> TransformPredicateLambda<TOldTarget, TNewTarget, TProperty>(IList<Expression<Func<TOldTarget, TProperty>>> predicates)
        {
            var returnedPredicates = new List<Expression<Func<TNewTarget, TProperty>>>();

            foreach (var predicate in predicates)
            {
                var lambda = predicate as LambdaExpression;
                if (lambda == null)
                {
                    throw new NotSupportedException();
                }

                // A fresh mutator per predicate keeps each parameter cache separate; an empty list
                // gives an empty result and a null list throws NullReferenceException in the
                // foreach.
                var visitor = new ExpressionTargetTypeMutator(t => typeof (TNewTarget));
                var expression = visitor.Visit(predicate.Body);

                var parameter = (ParameterExpression) visitor.Visit(lambda.Parameters[0]);

                var transformedExpression = Expression.Lambda<Func<TNewTarget, TProperty>>(
                    expression, lambda.Name, lambda.TailCall, new[] {parameter}
                    );

                returnedPredicates.Add(transformedExpression);
            }

            return returnedPredicates;
        }


        public static Expression<Func<T, TConvertedProperty>> ConvertPropertyResult<T, TProperty, TConvertedProperty>(Expression<Func<T, TProperty>> predicate)
        {
            // Wraps the body in a conversion and reuses the original parameters, e.g. x => x.Count
            // becomes x => (long)x.Count; Expression.Convert throws InvalidOperationException when
            // no conversion between the types exists.
            var converted = Expression.Convert(predicate.Body, typeof(TConvertedProperty));
            return Expression.Lambda<Func<T, TConvertedProperty>>(converted, predicate.Parameters);
        }

        /// <summary>
        /// Makes the filter.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyInfo">The property info.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <returns></returns>
        public static Expression<Func<T, bool>> MakeFilter<T>(PropertyInfo propertyInfo, object propertyValue)
        {
            return InternalMakeFilter<T>(propertyInfo, propertyValue);
        }

        /// <summary>
        /// Makes the filter.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <returns></returns>
        public static Expression<Func<T, bool>> MakeFilter<T>(string propertyName, object propertyValue)
        {
            // GetProperty finds only public properties; when none matches, the null PropertyInfo
            // reaches Expression.MakeMemberAccess, which throws ArgumentNullException.
            var propertyInfo = typeof (T).GetProperty(propertyName);
            return InternalMakeFilter<T>(propertyInfo, propertyValue);
        }

        /// <summary>
        /// Makes the filter.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyAccessor">The property accessor.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <returns></returns>
        public static Expression<Func<T, bool>> MakeFilter<T>(Expression<Func<T, object>> propertyAccessor, object propertyValue)
        {
            if (propertyAccessor == null) throw new ArgumentNullException("propertyAccessor");

            var propExpression = propertyAccessor.Body as MemberExpression;
            // Value-typed properties are boxed to object by the accessor, e.g. x => x.Age becomes
            // Convert(x.Age), so the member is taken from the Convert operand.
            var memberExpression = propExpression ?? ((UnaryExpression) propertyAccessor.Body).Operand as MemberExpression;
            var memberInfo = memberExpression.Member;

            return InternalMakeFilter<T>(memberInfo, propertyValue);
        }

        /// <summary>
        /// Creates the equality expression.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="entityPropertyName">Name of the entity property.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static Expression<Func<TEntity, bool>> CreateEqualityExpression<TEntity, TProperty>(string entityPropertyName, TProperty value)
        {
            Contract.Requires<ArgumentNullException>(!string.IsNullOrWhiteSpace(entityPropertyName), "entityPropertyName");

            var property = typeof (TEntity).GetProperty(entityPropertyName);
            MemberInfo memberInfo = property;
            if (property == null || memberInfo == null)
            {
                // GetProperty(name) only returns public properties, so a misspelled or non-public
                // name ends in this InvalidOperationException.
                throw new InvalidOperationException(
                    string.Format("Impossível buscar a propriedade {0} da classe {1}. Verifique se a propriedade existe e se a propriedade está marcada como public.",
                                  entityPropertyName, typeof (TEntity).Name));
            }

            var bddParam = Expression.Parameter(typeof (TEntity), "p");
            var memberExpression = Expression.MakeMemberAccess(bddParam, memberInfo);

            BinaryExpression equalityExpression;
            // Expression.Equal needs both operands of one type, so an int argument for a long
            // property is widened first: ("Id", 5) against a long Id gives p => p.Id == 5L.
            if (value is int && property.PropertyType.Equals(typeof (long)))
            {
                var longValue = Convert.ToInt64(value);
                equalityExpression = Expression.Equal(memberExpression, Expression.Constant(longValue));
            }
            else
            {
                // The check is made against TProperty, not the property: a property of type object
                // accepts any TProperty, while a long? property with an int TProperty throws here.
                var isAssignable = property.PropertyType.IsAssignableFrom(typeof (TProperty));
                if (!isAssignable)
                {
                    throw new InvalidCastException(
                        string.Format("A propriedade {0} é do tipo {1}, que não tem conversão compatível com o tipo {2} passado no parâmetro genérico TProperty.",
                                      property.Name, property.PropertyType.Name, typeof (TProperty).Name));
                }

                equalityExpression = Expression.Equal(memberExpression, Expression.Constant(value));
            }

            return Expression.Lambda<Func<TEntity, bool>>(equalityExpression, bddParam);
        }

        /// <summary>
        /// Gets the lambda property info.
        /// </summary>
        /// <param name="propertyOwnerType">Type of the property owner.</param>
        /// <param name="propertyLambda">The property lambda.</param>
        /// <returns></returns>
        public static PropertyInfo GetLambdaPropertyInfo(Type propertyOwnerType, LambdaExpression propertyLambda)
        {
            if (propertyOwnerType == null) throw new ArgumentNullException("propertyOwnerType");
            if (propertyLambda == null) throw new ArgumentNullException("propertyLambda");

            // Only a bare member access is accepted; a body wrapped in Convert, as in x =>
            // (object)x.Age, is reported with the method message.
            var memberExpression = propertyLambda.Body as MemberExpression;
            if (memberExpression == null)
            {
                throw new ArgumentException(string.Format("Expression '{0}' refers to a method, not a property.", propertyLambda));
            }
            // A member access over a field carries a FieldInfo, so the cast yields null and the
            // field message is used.
            var propertyInfo = memberExpression.Member as PropertyInfo;
            if (propertyInfo == null)
            {
                throw new ArgumentException(string.Format("Expression '{0}' refers to a field, not a property.", propertyLambda));
            }
            // The owner must be the property's reflected type or derive from it; an unrelated
            // owner type throws.
            if (propertyOwnerType != propertyInfo.ReflectedType && !propertyOwnerType.IsSubclassOf(propertyInfo.ReflectedType))
            {
                throw new ArgumentException(string.Format("Expresion '{0}' refers to a property that is not from type {1}.", propertyLambda, propertyOwnerType));
            }
            return propertyInfo;
        }

        /// <summary>
        /// Makes the property expression.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns></returns>
        public static Expression<Func<T, TProperty>> MakePropertyExpression<T, TProperty>(string propertyName)
        {
            // If the name matches no public property, Expression.Property receives null and throws
            // ArgumentNullException; Expression.Lambda throws ArgumentException when the
            // property's type does not fit TProperty.
            var parameterExp = Expression.Parameter(typeof (T));
            Expression exp = Expression.Property(parameterExp, typeof (T).GetProperty(propertyName));
            var lambda = Expression.Lambda<Func<T, TProperty>>(exp, parameterExp);
            return lambda;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Internals the make filter.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="memberInfo">The member info.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <returns></returns>
        private static Expression<Func<T, bool>> InternalMakeFilter<T>(MemberInfo memberInfo, object propertyValue)
        {
            // The result has the form p => p.Member == value, with the value held as a constant of
            // its runtime type.
            var parameterExp = Expression.Parameter(typeof (T));
            var memberExpression = Expression.MakeMemberAccess(parameterExp, memberInfo);

            //Nullable Fix
            var propertyInfo = memberInfo as PropertyInfo;

            if (propertyInfo != null)
            {
                // A Nullable<X> property is compared through .Value, e.g. int? Age with 5 gives p
                // => p.Age.Value == 5, so the constant must be an X; running such a filter in
                // memory on a null Age throws InvalidOperationException. Field members skip this
                // step.
                Type type = Nullable.GetUnderlyingType(propertyInfo.PropertyType);
                if (type != null)
                {
                    PropertyInfo pi = propertyInfo.PropertyType.GetProperty("Value");
                    MemberExpression memberExpr = Expression.MakeMemberAccess(memberExpression, pi);
                    memberExpression = memberExpr;
                }
            }

            var constant = Expression.Constant(propertyValue);
            // Expression.Equal throws InvalidOperationException when the constant's type differs
            // from the member's, e.g. an int 5 for a long property.
            var equality = Expression.Equal(memberExpression, constant);
            var filter = Expression.Lambda<Func<T, bool>>(equality, parameterExp);
            return filter;
        }

        public static string GetExpressionStringRepresentationForJsonUse<TEntity, TProperty>(Expression<Func<TEntity, TProperty>> exp)
        {
            string expString = GetExpressionStringRepresentation(exp);
            var strings = expString.Split('.');
            string firstPart = string.Empty;

            // A first segment with no lowercase letters is lowercased whole ("ID" to "id"), any
            // other only loses the case of its first letter ("Customer" to "customer"); an empty
            // representation also counts as upper, so it stays empty and ToCamelCase never sees an
            // empty string.
            if (strings[0].IsUpper())
            {
                firstPart = strings[0].ToLower();
            }
            else
            {
                firstPart = strings[0].ToCamelCase();
            }

            strings[0] = firstPart;

            // Segments are joined with no separator, so "Customer.Address.City" becomes
            // "customerAddressCity".
            return string.Join(string.Empty, strings);
        }

        public static string GetExpressionStringRepresentation<TEntity, TProperty>(Expression<Func<TEntity, TProperty>> exp)
        {
            MemberExpression expSelectorBody;
            // A body that is not a member access, even after one Convert is removed, gives an
            // empty string, e.g. x => x.ToString().
            if (!TryFindMemberExpression(exp.Body, out expSelectorBody))
            {
                return string.Empty;
            }

            var stack = new Stack<string>();

            // Walks from the outermost member inward, pushing City, then Address, then Customer
            // for x => x.Customer.Address.City; the loop stops at the lambda parameter, which is
            // not a member access.
            do
            {
                stack.Push(expSelectorBody.Member.Name);
            }
            while (TryFindMemberExpression(expSelectorBody.Expression, out expSelectorBody));

            // Stack.ToArray lists items in pop order, last pushed first, which restores source
            // order: "Customer.Address.City".
            return string.Join(".", stack.ToArray());
        }

        public static bool TryFindMemberExpression(Expression exp, out MemberExpression memberExp)
        {
            memberExp = exp as MemberExpression;
            if (memberExp != null)
                return true;

            // Only one Convert or ConvertChecked layer is looked through, so a member under two
            // nested conversions is not found.
            if (IsConversion(exp) && exp is UnaryExpression)
            {
                memberExp = ((UnaryExpression) exp).Operand as MemberExpression;
                if (memberExp != null)
                    return true;
            }

            return false;
        }

        private static bool IsConversion(Expression exp)
        {
            return exp.NodeType == ExpressionType.Convert ||
                   exp.NodeType == ExpressionType.ConvertChecked;
        }

        #endregion
    }
}
