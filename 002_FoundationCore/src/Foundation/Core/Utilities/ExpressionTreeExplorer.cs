/*
 * Holds a CustomExpressionVisitor chosen by the caller, such as DefaultExpressionVisitor, and
 * forwards every Explore call to it.
 */
namespace Foundation.Core.Utilities
{
    using System.Collections.Generic;
    using System.Linq.Expressions;

    public class ExpressionTreeExplorer
    {
        private readonly CustomExpressionVisitor _expressionVisitor;

        public ExpressionTreeExplorer(CustomExpressionVisitor expressionVisitor)
        {
            _expressionVisitor = expressionVisitor;
        }


        public IEnumerable<Expression> Explore(Expression node)
        {
            return _expressionVisitor.Explore(node);
        }
    }
}
