/*
 * Counts created records against an expected total and decides when a progress notification is
 * due. A notification is due only when the whole percentage rises, so a load in range gives at
 * most 101 notifications whatever its size. The CrawledPage constructor calls RecordDbItemCreation
 * and then reads ToNotify and GetProgressiveDescriptor.
 */
using System;

namespace BrameVel.Spider.DB.Entities
{
    public class DbFetchProgressManager
    {
        public DbFetchProgressManager(int totalItems)
        {
            TotalItems = totalItems;
        }

        public int Progressive { get; private set; }

        public int TotalItems { get; private set; }

        public double Percentage { get; private set; }

        public bool ToNotify { get; private set; }

        /// <summary>
        /// Starts at -1, so the very first item, at 0 percent, always notifies.
        /// </summary>
        private int prevPerc = -1;

        /// <summary>
        /// For example, with a total of 1000: item 1 gives 0.001, which floors to 0 &gt; -1, so it
        /// notifies. Items 2 to 9 stay at 0 and do not notify. Item 10 reaches 1 and notifies.
        /// Items past the total push the percentage above 100 and keep notifying once per percent.
        /// </summary>
        public void RecordDbItemCreation()
        {
            Progressive = Progressive + 1;
            double perc = GetPerc(Progressive, TotalItems);
            Percentage = perc;
            int curPerc = (int)Math.Floor(perc * 100);
            ToNotify = curPerc > prevPerc;
            if (ToNotify)
                prevPerc = curPerc;
        }

        private static double GetPerc(int count, int totValidPages)
        {
            // A zero total yields 0 rather than dividing by zero.
            return totValidPages != 0 ? (double)count / totValidPages : 0;
        }

        public ProgressiveDescriptor GetProgressiveDescriptor()
        {
            return new ProgressiveDescriptor(Progressive, TotalItems, Percentage);
        }
    }
}
