using System;
using System.Collections.Generic;

namespace BrameVel.Spider
{
    /// <summary>
    /// Custom Uri comparision using method defined in 
    /// System.StringComparer.. this version doesn't ignore trailing slashes
    /// </summary>
    public class UriComparer : IEqualityComparer<Uri>
    {
        /// <summary>
        /// The string comparer decides case sensitivity and culture for both equality and hashing.
        /// </summary>
        private readonly StringComparer comparer;

        public UriComparer(StringComparer comparer)
        {
            this.comparer = comparer;
        }

        public bool Equals(Uri x, Uri y)
        {
            // Compares the full ToString form, so a trailing slash makes two Uris differ.
            return comparer.Compare(x.ToString(), y.ToString()) == 0;
        }

        public int GetHashCode(Uri uri)
        {
            // Hashes the same string Equals compares, keeping equal Uris in the same bucket.
            return comparer.GetHashCode(uri.ToString());
        }
    }
}
