/*
 * Contract for deciding whether two domain strings match; implementations define the rule.
 */
namespace BrameVel.BL.Filters
{
	#region IDomainComparer
	interface IDomainComparator
	{
		bool Matches(string domain1, string domain2);
	}
	#endregion
}
