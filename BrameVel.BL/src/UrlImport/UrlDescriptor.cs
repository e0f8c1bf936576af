/*
 * Wraps an absolute Uri and caches its string form, which alone decides equality, hashing and
 * display.
 */
using System;

namespace BrameVel.BL.UrlImport
{
    public class UrlDescriptor
    {
        public Uri Url { get; private set; }

        public string FullString { get; private set; }
        public UrlDescriptor(Uri uri)
        {
            this.Url = uri;
            this.FullString = uri.ToString();
        }

        public static bool TextSeemsUrl(string text)
        {
            return TextSeemsUrl(text, "http://") || TextSeemsUrl(text, "https://");
        }

        private static bool TextSeemsUrl(string text, string marker)
        {
            return text.StartsWith(marker, StringComparison.InvariantCultureIgnoreCase) && text.Length > marker.Length;
        }

        public override bool Equals(object obj)
        {
            if (null == obj)
                return false;

            UrlDescriptor desc2 = obj as UrlDescriptor;

            if (null == desc2)
                return false;

            if (desc2 == this)
                return true;

            // Ordinal, case-sensitive comparison of the cached strings, consistent with
            // GetHashCode so descriptors work as dictionary keys.
            return this.FullString.Equals(desc2.FullString);
        }

        public override int GetHashCode()
        {
            return this.FullString.GetHashCode();
        }

        public override string ToString()
        {
            return this.FullString;
        }
    }
}
