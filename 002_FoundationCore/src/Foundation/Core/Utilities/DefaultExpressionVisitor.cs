/*
 * Records expression-tree nodes into the inherited Expressions collection while a tree is walked.
 * Each override adds the node it is handed, then lets the base implementation handle it, and
 * returns whatever the base returns unchanged. A node is therefore recorded before anything the
 * base goes on to visit beneath it. A node reached more than once, such as a parameter used
 * several times, is recorded once per visit. The class is one visitor that ExpressionTreeExplorer
 * can be given.
 */
using System.Linq.Expressions;

namespace Foundation.Core.Utilities
{
    public class DefaultExpressionVisitor : CustomExpressionVisitor
    {
        /// <summary>
        /// Covers every two-operand node kind (arithmetic, comparisons, AndAlso/OrElse, assignment
        /// and array indexing), e.g. the x.Age &gt; 18 in a predicate.
        /// </summary>
        protected override Expression VisitBinary(BinaryExpression node)
        {
            Expressions.Add(node);
            return base.VisitBinary(node);
        }

        protected override Expression VisitBlock(BlockExpression node)
        {
            Expressions.Add(node);
            return base.VisitBlock(node);
        }

        protected override Expression VisitConditional(ConditionalExpression node)
        {
            Expressions.Add(node);
            return base.VisitConditional(node);
        }

        protected override Expression VisitConstant(ConstantExpression node)
        {
            Expressions.Add(node);
            return base.VisitConstant(node);
        }

        protected override Expression VisitDebugInfo(DebugInfoExpression node)
        {
            Expressions.Add(node);
            return base.VisitDebugInfo(node);
        }

        protected override Expression VisitDefault(DefaultExpression node)
        {
            Expressions.Add(node);
            return base.VisitDefault(node);
        }

        protected override Expression VisitDynamic(DynamicExpression node)
        {
            Expressions.Add(node);
            return base.VisitDynamic(node);
        }

        /// <summary>
        /// Reached for custom node types whose NodeType is Extension, which the standard visit
        /// methods do not cover.
        /// </summary>
        protected override Expression VisitExtension(Expression node)
        {            
            Expressions.Add(node);
            return base.VisitExtension(node);
        }

        /// <summary>
        /// Covers break, continue, return and plain goto nodes.
        /// </summary>
        protected override Expression VisitGoto(GotoExpression node)
        {
            Expressions.Add(node);
            return base.VisitGoto(node);
        }

        protected override Expression VisitIndex(IndexExpression node)
        {
            Expressions.Add(node);
            return base.VisitIndex(node);
        }

        protected override Expression VisitInvocation(InvocationExpression node)
        {
            Expressions.Add(node);
            return base.VisitInvocation(node);
        }

        protected override Expression VisitLabel(LabelExpression node)
        {
            Expressions.Add(node);
            return base.VisitLabel(node);
        }

        /// <summary>
        /// Generic so the lambda keeps its delegate type T when the base rebuilds it.
        /// </summary>
        protected override Expression VisitLambda<T>(Expression<T> node)
        {
            Expressions.Add(node);
            return base.VisitLambda<T>(node);
        }

        protected override Expression VisitListInit(ListInitExpression node)
        {
            Expressions.Add(node);
            return base.VisitListInit(node);
        }

        protected override Expression VisitLoop(LoopExpression node)
        {
            Expressions.Add(node);
            return base.VisitLoop(node);
        }

        protected override Expression VisitMember(MemberExpression node)
        {
            Expressions.Add(node);
            return base.VisitMember(node);
        }

        /// <summary>
        /// Member bindings inside the initializer are not Expression nodes and have no override
        /// here, so this method records only the enclosing initializer node.
        /// </summary>
        protected override Expression VisitMemberInit(MemberInitExpression node)
        {
            Expressions.Add(node);
            return base.VisitMemberInit(node);
        }

        protected override Expression VisitMethodCall(MethodCallExpression node)
        {
            Expressions.Add(node);
            return base.VisitMethodCall(node);
        }

        protected override Expression VisitNew(NewExpression node)
        {
            Expressions.Add(node);
            return base.VisitNew(node);
        }

        protected override Expression VisitNewArray(NewArrayExpression node)
        {
             Expressions.Add(node);
            return base.VisitNewArray(node);
        }

        protected override Expression VisitParameter(ParameterExpression node)
        {
            Expressions.Add(node);
            return base.VisitParameter(node);
        }

        protected override Expression VisitRuntimeVariables(RuntimeVariablesExpression node)
        {
            Expressions.Add(node);
            return base.VisitRuntimeVariables(node);
        }

        /// <summary>
        /// Switch cases are not Expression nodes and have no override here; this method records the
        /// switch node itself.
        /// </summary>
        protected override Expression VisitSwitch(SwitchExpression node)
        {
            Expressions.Add(node);
            return base.VisitSwitch(node);
        }

        /// <summary>
        /// Catch blocks are not Expression nodes and have no override here; the try node itself is
        /// recorded.
        /// </summary>
        protected override Expression VisitTry(TryExpression node)
        {
            Expressions.Add(node);
            return base.VisitTry(node);
        }

        /// <summary>
        /// Handles both TypeIs and TypeEqual nodes.
        /// </summary>
        protected override Expression VisitTypeBinary(TypeBinaryExpression node)
        {
            Expressions.Add(node);
            return base.VisitTypeBinary(node);
        }

        /// <summary>
        /// Covers Convert, Not, Negate, Quote and similar one-operand nodes, such as the Convert
        /// the compiler inserts around a boxed value-typed member.
        /// </summary>
        protected override Expression VisitUnary(UnaryExpression node)
        {
            Expressions.Add(node);
            return base.VisitUnary(node);
        }
    }
}
