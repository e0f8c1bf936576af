/*
 * Turns a running count of processed records into progress events, at most one per tenth of a
 * percent and, until the end is reached, no more than one every 100 ms. A caller invokes Evaluate
 * for each record and raises the returned arguments when they are not null; the builder interface
 * decides which ProgressionEventArgs object is produced.
 */
using System;
using System.Linq;

namespace BrameVel.BL
{
    /// <summary>
    /// An object launches a progression event from 0 to 1 to notify the UI about current advancement
    /// </summary>
    public class ProgressiveLauncher
    {
        readonly int total;
        int current;
        /// <summary>
        /// Progress in thousandths at the last report; a new event needs a strictly higher value,
        /// so no value is reported twice.
        /// </summary>
        int lastPercentage1000;

        /// <summary>
        /// Starts at DateTime.MinValue, so the first change is never held back by the 100 ms rule.
        /// </summary>
        DateTime lastEvent;

        IProgressionEventArgsBuilder builder;

        public ProgressiveLauncher(int total, IProgressionEventArgsBuilder builder = null)
        {
            this.total = total;

            if (builder == null)
                builder = new ProgressionEventArgsSimpleBuilder();

            this.builder = builder;
        }

        /// <summary>
        /// Notifies the object that a new record have been treated
        /// </summary>
        /// <returns>A progression event if it's appropriate</returns>
        public ProgressionEventArgs Evaluate()
        {
            return Evaluate(1);
        }
        /// <summary>
        /// Notifies the object that some records have been treated
        /// </summary>
        /// <param name="increment">How many records are treated</param>
        /// <returns>A progression event if it's appropriate</returns>
        public ProgressionEventArgs Evaluate(int increment)
        {
            current += increment;

            // With a total of zero the ratio stays 0, so no event is ever produced.
            double percentage = total != 0 ? (double)current / (double)total : 0;

            if (percentage > 1)
                percentage = 1;

            // Example: 37 of 12000 records is 0.00308, giving 3; the ratio is clamped to 1 first,
            // so extra calls cannot push this past 1000.
            int percentage1000 = (int)(percentage * 1000);
            bool hasPercentageChanged = percentage1000 > lastPercentage1000;
            if (hasPercentageChanged)
                lastPercentage1000 = percentage1000;

            bool launchEvent = hasPercentageChanged;

            DateTime now = DateTime.Now;
            // Reaching 1 skips the time check, so completion is reported even right after another
            // event, but only the first time 1000 is reached.
            if (launchEvent && percentage < 1)
            {
                double ts = now.Subtract(lastEvent).TotalMilliseconds;
                if (ts < 100)
                    launchEvent = false;
            }
            if (launchEvent)
            {
                lastEvent = now;
                return builder.Build(percentage, total, current);
            }
            return null;
        }
    }

    #region ProgressionEventArgs

    /// <summary>
    /// All expected parameters for tha analysis progression
    /// </summary>
    public class ProgressionEventArgs : EventArgs
    {
        public ProgressionEventArgs(double percentage, int total, int current)
        {
            Percentage = percentage;
            Total = total;
            Current = current;
        }
        public double Percentage { get; private set; }
        public int Total { get; private set; }
        public int Current { get; private set; }
    }
    #endregion

    #region interface IProgressionEventArgsBuilder
    public interface IProgressionEventArgsBuilder
    {
        ProgressionEventArgs Build(double percentage, int total, int current);
    }
    #endregion

    #region class ProgressionEventArgsSimpleBuilder
    public class ProgressionEventArgsSimpleBuilder : IProgressionEventArgsBuilder
    {
        public ProgressionEventArgs Build(double percentage, int total, int current)
        {
            return new ProgressionEventArgs(percentage, total, current);
        }
    }
    #endregion

}
