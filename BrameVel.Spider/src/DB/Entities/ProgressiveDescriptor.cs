/*
 * Holds an immutable progress snapshot: the current item number, the total number of items, a
 * percentage, and the managed thread ID of the thread that built it.
 */
using System.Threading;

namespace BrameVel.Spider.DB.Entities
{
    public class ProgressiveDescriptor
    {
        public ProgressiveDescriptor(int progressive, int totalItems, double percentage)
        {
            this.Progressive = progressive;
            this.TotalItems = totalItems;
            this.Percentage = percentage;
            // Taken at construction, so it names the creating thread, not the thread that later
            // reads the object.
            this.ThreadID = Thread.CurrentThread.ManagedThreadId;
        }

        public int Progressive
        {
            get;
            private set;
        }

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

        public int ThreadID
        {
            get;
            private set;
        }
    }
}
