/*
 * Counts items as they are created against a known total and records the fraction done. It flags a
 * notification only when the floored whole percent rises. `CrawledPage` calls
 * `RecordDbItemCreation` once per construction and reads `ToNotify` right after to decide whether
 * to publish a `ProgressiveDescriptor`.
 */
using System;
using BrameVel.Spider.DB;

namespace BrameVel.Spider.DB.Entities
{
	public class DbFetchProgressManager
	{
		/// <summary>
		/// Starts below zero, so the first recorded item always notifies, even at 0%.
		/// </summary>
		int prevPerc = -1;

		public DbFetchProgressManager(int totalItems)
		{
			this.TotalItems = totalItems;
		}

		public int Progressive { get; private set; }
		public int TotalItems
		{
			get;
			private set;
		}
		public double Percentage
		{
			get;
			private set;
		}
		public bool ToNotify
		{
			get;
			private set;
		}

		public void RecordDbItemCreation()
		{
			this.Progressive += 1;

			// `Percentage` is a fraction and not a percent. It goes above 1 if more items arrive
			// than the total.
			double perc = GetPerc(Progressive, TotalItems);
			Percentage = perc;
			int percInt = (int)Math.Floor(perc * 100);
			// Example with a total of 1000: item 1 floors to 0 and notifies, items 2 to 9 still
			// floor to 0 and do not notify.
			ToNotify = percInt > prevPerc;
			if (ToNotify)
				prevPerc = percInt;
		}

		static double GetPerc(int count, int totValidPages)
		{
			// A zero total yields 0 each time, so only the first item notifies.
			if (totValidPages == 0)
				return 0;
			double perc = (double)count / totValidPages;
			return perc;
		}


		public ProgressiveDescriptor GetProgressiveDescriptor()
		{
			ProgressiveDescriptor descriptor = new ProgressiveDescriptor(Progressive, TotalItems, Percentage);
			return descriptor;
		}
	}
}
