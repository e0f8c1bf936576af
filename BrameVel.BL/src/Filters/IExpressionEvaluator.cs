/*
 * Contract that tests whether an expression row is satisfied by a page holder.
 */
namespace BrameVel.BL.Filters
{
    using Spider.DB.Entities;

    public interface IExpressionEvaluator
    {
        bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder);
    }
}
