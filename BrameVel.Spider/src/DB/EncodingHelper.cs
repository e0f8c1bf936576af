/*
 * Turns stored and downloaded bytes into text and back: finds the encoding a byte order mark
 * announces, decodes without leaving the mark in the text, and decodes or encodes by charset name,
 * falling back to UTF-8 for a name no encoding answers to.
 */
using System;
using System.Linq;
using System.Text;

namespace BrameVel.Spider.DB
{
    public static class EncodingHelper
    {
        private static readonly Encoding[] bomEncodings =
        {
            new UTF32Encoding(false, true), new UTF32Encoding(true, true), Encoding.UTF8, Encoding.BigEndianUnicode, Encoding.Unicode
        };

        /// <summary>
        /// Null when the bytes do not start with a byte order mark (UTF-8, UTF-16 or UTF-32).
        /// UTF-32 LE is tried before UTF-16 LE, whose mark it begins with.
        /// </summary>
        public static Encoding GetEncodingFromBom(byte[] bytes)
        {
            if (bytes == null)
                return null;
            foreach (Encoding encoding in bomEncodings)
            {
                byte[] preamble = encoding.GetPreamble();
                if (bytes.Length >= preamble.Length && preamble.SequenceEqual(bytes.Take(preamble.Length)))
                    return encoding;
            }
            return null;
        }

        /// <summary>
        /// Decodes with the given encoding (UTF-8 when null), dropping a leading byte order mark.
        /// Null bytes give null.
        /// </summary>
        public static string StringFromBytesBomSafe(byte[] bytes, Encoding encoding)
        {
            if (bytes == null)
                return null;
            Encoding bomEncoding = GetEncodingFromBom(bytes);
            int skip = bomEncoding != null ? bomEncoding.GetPreamble().Length : 0;
            return (encoding ?? Encoding.UTF8).GetString(bytes, skip, bytes.Length - skip);
        }

        public static string StringFromBytes(byte[] bytes, string charset)
        {
            if (bytes == null)
                return null;
            return GetEncoding(charset).GetString(bytes);
        }

        public static byte[] BytesArrayFromString(string text, string charset)
        {
            if (text == null)
                return null;
            return GetEncoding(charset).GetBytes(text);
        }

        private static Encoding GetEncoding(string charset)
        {
            if (!string.IsNullOrEmpty(charset))
            {
                try
                {
                    return Encoding.GetEncoding(charset.Trim().Trim('"'));
                }
                catch (ArgumentException)
                {
                }
            }
            return Encoding.UTF8;
        }
    }
}
