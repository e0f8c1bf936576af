/*
 * Sorts items into integer buckets of fixed width and keeps running statistics for a histogram.
 * The constructor builds an open bucket for everything up to min, then buckets one step wide up to
 * max, then an open bucket above max. GetBucketIndex finds the bucket for a value with arithmetic.
 * AddItem files the item, keeps its value for the mean and median, and fixes each threshold bucket
 * index on the first call that passes that threshold. Call ComputeValues after adding, because
 * Mean and Median do not change on their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.BL.Histogram
{
    public class HistoBucketCollection<T>
    {
        int min;
        int max;
        int step;

        HistoBucket<T>[] buckets;

        /// <summary>
        /// Both indexes stay null until an AddItem call passes that threshold, and any threshold
        /// passed in a later call is ignored.
        /// </summary>
        int? upperThresholdBucketIndex;
        int? lowerThresholdBucketIndex;

        string title = null;

        /// <summary>
        /// Collection of all values added to this histogram. Used to compute Median.
        /// Not very optimized for simplicity.
        /// </summary>
        List<int> list2Sort = new List<int>();
        /// <summary>
        /// Kept as a long so the running sum of int values does not wrap the way an int sum would.
        /// </summary>
        long total;

        public HistoBucketCollection(int min, int max, int step, string title = null)
        {
            // Requires min < max and step > 0, and either failure throws before any bucket exists.
            if (max <= min)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (step <= 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            this.min = min;
            this.max = max;
            this.step = step;

            List<HistoBucket<T>> listBuckets = new List<HistoBucket<T>>();

            int prev = min;

            // compute ]-inf, min]
            listBuckets.Add(new HistoBucket<T>(new ValueRange(int.MinValue, min)));

            // compute ]min+(i-1)*step, min+i*step]
            for (int i = min + step; i < max; i += step)
            {
                // With min 0, max 25 and step 10, the buckets are up to 0, [1,10] and [11,20],
                // then [21,25] after the loop, then 26 and above.
                listBuckets.Add(new HistoBucket<T>(new ValueRange(prev + 1, i)));
                prev = i;
            }

            // compute ]prev,         max]
            if (prev < max)
            {
                listBuckets.Add(new HistoBucket<T>(new ValueRange(prev + 1, max)));
            }

            listBuckets.Add(new HistoBucket<T>(new ValueRange(max + 1, int.MaxValue)));

            this.buckets = listBuckets.ToArray();

            if (title != null)
            {
                Title = title;
            }
        }

        public int GetBucketIndex(int val)
        {
            if (val <= this.min)
            {
                return 0;
            }

            if (val > this.max)
            {
                return this.buckets.Length - 1;
            }

            // Matches the constructor's layout: with min 0 and step 10, the value 10 gives
            // (10-1)/10+1 = 1 and 11 gives 2. The value 25 falls in the narrower last bucket
            // [21,25] and gives index 3.
            return (val - 1 - min) / this.step + 1;
            
        }

        public void AddItem(T item, int val, int? upperThreshold, int? lowerThreshold = default)
        {
            int index = this.GetBucketIndex(val);
            // The bucket checks the range again and throws if this index disagrees with its
            // bounds. The value is recorded for the statistics only after that check passes.
            this.buckets[index].Add(item, val);

            list2Sort.Add(val);
            total += val;

            if (upperThreshold.HasValue && !upperThresholdBucketIndex.HasValue)
            {
                // Adding one picks the bucket just above the threshold: with the layout above,
                // threshold 10 looks up 11 and gets index 2.
                upperThresholdBucketIndex = GetBucketIndex(upperThreshold.Value + 1);
            }

            if (lowerThreshold.HasValue && !lowerThresholdBucketIndex.HasValue)
            {
                // The lower threshold keeps its own bucket, so threshold 10 gets index 1.
                lowerThresholdBucketIndex = GetBucketIndex(lowerThreshold.Value);
            }                    
        }        

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        public HistoBucket<T>[] Buckets
        {
            get { return this.buckets; }
        }

        public int? UpperThresholdBucketIndex
        {
            get { return upperThresholdBucketIndex; }
        }

        public int? LowerThresholdBucketIndex
        {
            get { return lowerThresholdBucketIndex; }
        }

        /// <summary>
        /// Counts the values added, not the buckets.
        /// </summary>
        public int Elements
        {
            get { return list2Sort.Count; }
        }

        public double Mean
        {
            get;
            private set;
        }

        public double Median
        {
            get;
            private set;
        }

        /// <summary>
        /// Compute Mean and Median.
        /// Works directly with list2Sort
        /// </summary>
        public void ComputeValues()
        {
            int elements = list2Sort.Count;
            // Returns without touching Mean or Median when nothing was added, so they stay at
            // zero.
            if (elements == 0)
            {
                return;
            }

            this.Mean = (double)total / (double)elements;

            // Sorts the stored values in place, which the median needs, so repeated calls only
            // sort them again.
            list2Sort.Sort();

            bool even = elements % 2 == 0;
            int middle = (int)Math.Floor((double)elements / 2.0);

            // Four values 1, 3, 5, 9 give middle 2 and a median of (3+5)/2 = 4.0. Three values 1,
            // 3, 5 give middle 1 and a median of 3.
            if (even)
            {
                // middle is large by 1
                this.Median = (list2Sort[middle - 1] + list2Sort[middle]) / 2.0;
            }
            else
            {
                // odd, so elements is not divisible by 2.
                // middle value is the median.
                this.Median = list2Sort[middle];
            }
        }
    }
}
