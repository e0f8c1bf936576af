/*
 * Tests whether domain1 equals domain2 or is a subdomain of it. Dot-separated labels are compared
 * from the right, ignoring case; two nulls match, and one null does not.
 */
using System;

namespace BrameVel.BL.Filters
{
	#region DomainComparer
	class DomainComparator : IDomainComparator
	{
		public bool Matches(string domain1, string domain2)
		{
			if (domain1 == null && domain2 == null)
				return true;

			if (domain1 != null && domain2 == null)
				return false;

			if (domain1 == null && domain2 != null)
				return false;

			string[] domain1Items = domain1.Split('.');
			string[] domain2Items = domain2.Split('.');

			int domain1Count = domain1Items.Length;
			int domain2Count = domain2Items.Length;

			StringComparison comparison = StringComparison.InvariantCultureIgnoreCase;

			bool result = true;

			bool condition = false;

			// Walks domain2's labels from the end. For example, "mail.example.com" against
			// "example.com" compares "com", then "example", then stops and returns true. If
			// domain1 has fewer labels, the match fails.
			for (int i = 0; i < domain2Count; i++)
			{
				condition = i < domain1Count;

				if (!condition)
				{
					result = false;
					break;
				}

				if (String.Compare(
					domain1Items[domain1Count - i - 1],
					domain2Items[domain2Count - i - 1], comparison) != 0)
				{
					result = false;
					break;
				}
			}

			return result;
		}
	}
	#endregion
}
