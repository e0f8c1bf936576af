/*
 * Lists the page properties a filter row can query and the operators it can apply to them.
 * FilterQueryManager maps each property to its allowed operators.
 */
namespace BrameVel.BL.Filters
{
    public enum QuerableProperty
    {
        Title,
        Path,
        MetaRobots,
        Html,
        Authority
    }

    public enum ExpressionOperator
    {
        Contains,
        DoesNotContain,
        ExactlyMatches,
        ContainsMoreThanOnce,
        ContainsOnlyOnce,
        IsMetaFollow,
        IsMetaNofollow,
        IsMetaIndex,
        IsMetaNoindex,
        StartsWith,
        DoesNotStartWith,
        EndsWith,
        DoesNotEndWith
    }
}
