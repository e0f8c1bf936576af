/*
 * Runs binary searches over an integer index range against a caller's function, which must be
 * non-decreasing, to find where its value crosses a threshold, and reports progress through
 * PercentageChanged. Each search takes its step count from GetMaxSteps and feeds each step to a
 * ProgressiveLauncher, raising any event it returns. It also publishes the best index so far in
 * LastResult. Abort stops the current search at its next step and stays set until Reset is called.
 */
using System;

namespace BrameVel.BL.Helpers
{
    /// <summary>
    /// https://en.wikipedia.org/wiki/Binary_search_algorithm#Procedure
    /// </summary>
    public class BinarySearchHelper : IProgressEmitter
    {
        bool aborted;
        public void Abort()
        {
            aborted = true;
        }
        public void Reset()
        {
            aborted = false;
        }
        public bool Aborted { get => aborted; }

        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            EventHandler<ProgressionEventArgs> handler = PercentageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /* Binary Search - which won't be so binary but we will keep it:) 
        https://stackoverflow.com/questions/6553970/find-the-first-element-in-an-array-that-is-greater-than-the-target/46629039#46629039
         */

        public int FindNextLargest(int min, int max, Func<int, long> func, long treshold)
        {
            // Returns the smallest index whose func value is at least treshold, or -1 if there is
            // none. For 0..7 with func(x)=10x and treshold 35 it probes 3, 5 and 4 and returns 4.
            int maxSteps = GetMaxSteps(min, max);
            ProgressiveLauncher launcher= new ProgressiveLauncher(maxSteps);
            int start = min;
            int end = max;
            int pivot;
            int retIndex = -1;
            while (start <= end)
            {
                // An abort leaves the loop early but still returns the best index found so far and
                // raises the final progress event.
                if (Aborted) break;
                pivot = start + (end - start) / 2;
                if (func(pivot) < treshold)
                {
                    start = pivot + 1;
                }
                else
                {
                    retIndex = pivot;
                    end = pivot - 1;
                }
                // Updated on every step, so a PercentageChanged handler can read the current best
                // index.
                LastResult = retIndex;
                var progEvent = launcher.Evaluate();
                if (progEvent != null)
                {
                    OnPercentageChanged(progEvent);
                }
            }
            LastResult = retIndex;
            var evnt = launcher.Evaluate(maxSteps);
            if (evnt!=null)
                OnPercentageChanged(evnt);
            return retIndex;
        }

        /* Binary Search - which won't be so binary but we will keep it:) https://stackoverflow.com/questions/6553970/find-the-first-element-in-an-array-that-is-greater-than-the-target/46629039#46629039
*/

        public int FindNextSmallest(int min, int max, Func<int, long> func,  long treshold)
        {
            // Mirror of FindNextLargest that returns the largest index whose func value is below
            // treshold, or -1; the same example returns 3.
            var maxSteps= GetMaxSteps(min, max);
            ProgressiveLauncher launcher= new ProgressiveLauncher(maxSteps);
            int start = min;
            int end = max;
            int pivot;
            int retIndex = -1;
            while (start <= end)
            {
                if (Aborted) break;
                pivot = start + (end - start) / 2;
                if (func(pivot) < treshold)
                {
                    retIndex = pivot;
                    start = pivot + 1;
                }
                else
                {
                    end = pivot - 1;
                }
                LastResult = retIndex;
                var progEvent = launcher.Evaluate();
                if (progEvent != null)
                {
                    OnPercentageChanged(progEvent);
                }
            }
            LastResult = retIndex;
            var evnt= launcher.Evaluate(maxSteps);
            if (evnt != null)
                OnPercentageChanged(evnt);
            return retIndex;
            
        }

        private static int GetMaxSteps(int min, int max)
        {
            // The range is rounded up to a power of two, whose base-2 log is the step count: 0..7
            // gives 8 and 3 steps, 5 values are also rounded up to 8, and a single value gives 0
            // steps.
            var interval = (max - min + 1);
            int maxInterval= 1;//2^n
            while (maxInterval < interval) maxInterval *= 2;
            int maxSteps = (int)Math.Log(maxInterval, 2);
            return maxSteps;
        }

        public int LastResult { get; private set; }
    }
}
