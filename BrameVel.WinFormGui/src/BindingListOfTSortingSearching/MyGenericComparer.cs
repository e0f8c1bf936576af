/*
 * Compares T values by one property named at construction, reading that property through
 * reflection and comparing the results as IComparable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace BindingListOfTSortingSearching
{    
    public class MyGenericComparer<T> : IComparer<T>
    {

        private readonly PropertyInfo pi;
        public MyGenericComparer(string propName)
        {
            this.pi = typeof(T).GetProperty(propName);
        }

        public int Compare(T x, T y)
        {
            IComparable ix = (IComparable)pi.GetValue(x, null);
            IComparable iy = (IComparable)pi.GetValue(y, null);
            // A null left value equals a null right value and otherwise sorts first.
            return ix == null ? (iy == null ? 0 : -1) : ix.CompareTo(iy);
        }
    }
}
