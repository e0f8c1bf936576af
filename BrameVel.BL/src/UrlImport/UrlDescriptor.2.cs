/*
 * Wraps a Uri with its string form, taken once at construction, and uses that string as its
 * identity. Equals, GetHashCode and ToString all go through FullString, so two descriptors with
 * the same URL text are equal and Distinct keeps one. TextSeemsUrl is a purely textual check for
 * an http or https prefix.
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
            FullString = uri.ToString();
        }

        public static bool TextSeemsUrl(string text)
        {
            return TextSeemsUrl(text, "http://") || TextSeemsUrl(text, "https://");
        }

        private static bool TextSeemsUrl(string text, string marker)
        {
            return text.StartsWith(marker, StringComparison.InvariantCultureIgnoreCase) && text.Length > marker.Length;
        }

        #region Obbligatori in caso di utilizzo di distinct
        public override bool Equals(object obj)
        {
            if (Object.ReferenceEquals(obj, null))
            {
                return false;
            }
            UrlDescriptor other = obj as UrlDescriptor;
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (Object.ReferenceEquals(other, this))
            {
                return true;
            }
            // Ordinal, case-sensitive comparison of the stored strings.
            return this.FullString.Equals(other.FullString);
        }

        public override int GetHashCode()
        {
            return FullString.GetHashCode();
        }

        public override string ToString()
        {
            return FullString;
        }
        #endregion
    }
}
