/*
 * Matches two domain strings only when they are equal, ignoring case under the invariant culture.
 * Two nulls match; a single null does not.
 */
using System;

namespace BrameVel.BL.Filters
{
	#region DomainComparer
	class ExactDomainComparator : IDomainComparator
	{
		public bool Matches(string domain1, string domain2)
		{
			if (domain1 == null && domain2 == null)
				return true;

			if (domain1 != null && domain2 == null)
				return false;

			if (domain1 == null && domain2 != null)
				return false;

			return String.Compare(
				domain1,
				domain2,
				StringComparison.InvariantCultureIgnoreCase) == 0;
		}
	}
	#endregion
}
