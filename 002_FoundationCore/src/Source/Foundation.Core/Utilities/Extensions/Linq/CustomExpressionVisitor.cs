/*
 * Explore clears the list, visits the tree and returns that same list, so a later Explore also
 * empties earlier results. Subclasses add nodes to it during Visit.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Foundation.Core.Utilities
{
    public abstract class CustomExpressionVisitor : ExpressionVisitor
    {
        protected readonly List<Expression> Expressions = new List<Expression>();

        public IEnumerable<Expression> Explore(Expression node)
        {
            Expressions.Clear();
            Visit(node);
            return Expressions;
        }
    }
}
