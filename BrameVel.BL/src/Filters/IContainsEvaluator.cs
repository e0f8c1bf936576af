/*
 * Contract that gives a true or false result for an expression row checked against a set of actual
 * string values.
 */
namespace BrameVel.BL.Filters
{
    using System.Collections.Generic;
    using Spider.DB.Entities;

    internal interface IContainsEvaluator
    {
        bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues);
    }
}
