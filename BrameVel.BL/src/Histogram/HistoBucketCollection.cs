/*
 * Splits an integer span into fixed-width buckets plus two open-ended ones, files each item in the
 * bucket for its value, and later computes the mean and median of every value added. AddItem
 * routes items through GetBucketIndex and records each value and a running long total.
 * ComputeValues must be called after the last AddItem for Mean and Median to include it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.BL.Histogram
{
    public class HistoBucketCollection<T>
    {
        private int min;
        private int max;
        private int step;
        HistoBucket<T>[] buckets;

        public Func<string> Title { get; set; }

        public HistoBucket<T>[] Buckets { get => buckets; }

        int? upperThresholdBucketIndex;
        int? lowerThresholdBucketIndex;

        public int? UpperThresholdBucketIndex { get => upperThresholdBucketIndex; }
        public int? LowerThresholdBucketIndex { get => lowerThresholdBucketIndex; }

        long total;

        List<int> list2Sort = new List<int>();

        /// <summary>
        /// For min 0, max 10 and step 3 the buckets are [int.MinValue,0], [1,3], [4,6], [7,9],
        /// [10,10] and [11,int.MaxValue]; the short [10,10] bucket appears because the last step
        /// stops short of max.
        /// </summary>
        public HistoBucketCollection(int min, int max, int step, Func<string> title=null)
        {
            if (max <= min) throw new ArgumentOutOfRangeException();
            if (step <= 0) throw new ArgumentOutOfRangeException();
            this.min = min;
            this.max = max;
            this.step = step;
            List<HistoBucket<T>> buks = new List<HistoBucket<T>>();
            int previousMax = min;
            buks.Add(new HistoBucket<T>(new ValueRange(int.MinValue, min)));
            for (int i = min + step; i < max; i += step)
            {
                buks.Add(new HistoBucket<T>(new ValueRange(previousMax + 1, i)));
                previousMax = i;
            }
            if (previousMax < max) buks.Add(new HistoBucket<T>(new ValueRange(previousMax + 1, max)));
            buks.Add(new HistoBucket<T>(new ValueRange(max + 1, int.MaxValue)));
            buckets = buks.ToArray();
            if (title != null) Title = title;
        }

        public int GetBucketIndex(int val)
        {
            if (val <= min) return 0;
            if (val > max) return buckets.Length - 1;
            // This inverts the constructor's layout: 10 gives (10-1-0)/3+1 = 4, the [10,10]
            // bucket, and 7 gives 3, the [7,9] bucket.
            return (val - 1 - min) / step + 1;
        }

        public void AddItem(T item, int val, int? upperThreshold, int? lowerThreshold = null)
        {
            var bucketIndex = GetBucketIndex(val);
            buckets[bucketIndex].Add(item, val);
            list2Sort.Add(val);
            total += val;
            // Each threshold index is computed only on the first call that passes that threshold,
            // and later thresholds are ignored. The upper one uses threshold+1, so it names the
            // bucket just above the threshold.
            if ((upperThreshold != null) && (upperThresholdBucketIndex == null))
            {
                upperThresholdBucketIndex= GetBucketIndex(upperThreshold.Value + 1);
            }

            if ((lowerThreshold != null) && (lowerThresholdBucketIndex== null))
            {
                lowerThresholdBucketIndex = GetBucketIndex(lowerThreshold.Value);
            }
        }

        /*
         Median -> half of elements, include if odd
         */
        public int Elements
        {
            get
            {
                return list2Sort.Count;
            }
        }

        public double Mean { get; private set; }
        public double Median { get; private set; }

        public void ComputeValues()
        {

            int count = list2Sort.Count;
            // With no values the method returns early, and Mean and Median keep their previous
            // values, which are zero if they were never computed.
            if (count == 0) return;
            Mean = (double)total / (double)count;
            list2Sort.Sort();
            bool parity = count % 2 == 0;
            // For 1,2,3,4 medianPos is 2 and the median is (2+3)/2 = 2.5; for 1,5,9 the median is
            // the element at position 1, which is 5.
            int medianPos = (int)Math.Floor(count / 2.0);
            if (!parity) Median = list2Sort[medianPos];
            else
            {
                Median = (list2Sort[medianPos - 1] + list2Sort[medianPos]) / 2.0;
            }
        }
    }
}
