/*
 * Wraps System.Web's VirtualPathUtility for URL paths that may carry a query string or contain ':'
 * or '*'. GetPageAbsolutePath cuts a path at the first '?'. The file-name, extension and directory
 * helpers reach VirtualPathUtility through SafeColUnixStyle, which swaps those two characters for
 * placeholder text before the call and back afterwards. A separate regex checks whether an
 * extension contains characters not allowed in file names.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;

namespace BrameVel.Spider.Helper
{
    [Description(@"'VirtualPathUtility' lacks support for URL path with query string ('/dir/Default.aspx?id=33' returns an INVALID Extension ('.aspx?id=33')")]
    public static class MyVirtualPathUtility
    {
        /// <summary>
        /// Keeps everything before the first '?', or the whole path when there is none:
        /// "/dir/Default.aspx?id=33" gives "/dir/Default.aspx".
        /// </summary>
        public static String GetPageAbsolutePath(String pagePath)
        {
            int queryStringIndex = pagePath.IndexOf('?');
            if (queryStringIndex == -1)
            {
                return pagePath;
            }

            return pagePath.Substring(0, queryStringIndex);
        }

        /// <summary>
        /// Trace: "/dir/Default.aspx?id=33" becomes "/dir/Default.aspx", whose file name
        /// "Default.aspx" loses the extension ".aspx" to give "Default". A path ending in '/' gives
        /// an empty string.
        /// </summary>
        public static string GetFileNameWithoutExtension(string pagePath)
        {
            string absPath = GetPageAbsolutePath(pagePath);
            string fileName = GetFileName(absPath);
            if (fileName == null || fileName.Length == 0)
            {
                return String.Empty;
            }
            string fileExtension = GetExtension(absPath);
            if (fileExtension != null && fileExtension.Length > 0)
            {
                fileName = fileName.Substring(0, fileName.Length - fileExtension.Length);
            }

            return fileName;
        }

        /// <summary>
        /// Null, empty or slash-terminated paths have no file name and yield an empty string before
        /// VirtualPathUtility is called.
        /// </summary>
        public static string GetFileName(string absPath)
        {
            if (String.IsNullOrEmpty(absPath)
                || absPath.EndsWith("/", StringComparison.InvariantCultureIgnoreCase))
            {
                return String.Empty;
            }

            string res = SafeColUnixStyle(absPath, (path) => VirtualPathUtility.GetFileName(path));

            return res;
        }

        public static string GetExtension(string absPath)
        {
            string res = SafeColUnixStyle(absPath, (path) => VirtualPathUtility.GetExtension(path));

            return res;
        }
        
        public static string GetDirectory(string absPath)
        {
            string res = SafeColUnixStyle(absPath, (path) => VirtualPathUtility.GetDirectory(path));
            if (res == null)
            {
                return String.Empty;
            }

            return res;
        }

        /// <summary>
        /// Replaces every ':' and '*' with placeholder text, runs the given computation, and turns
        /// placeholders left in the result back. So "/a:b/c*.txt" yields the file name "c*.txt",
        /// although VirtualPathUtility only ever sees the placeholders.
        /// </summary>
        private static string SafeColUnixStyle(string absPath, Func<string, string> compute)
        {
            int indexOfColon = absPath.IndexOf(':');
            string COL_REPLACEMENT = "__VSS_COL__";
            if (indexOfColon != -1)
            {
                absPath = absPath.Replace(":", COL_REPLACEMENT);
            }

            int indexOfStar = absPath.IndexOf('*');
            string STAR_REPLACEMENT = "__VSS_STAR__";
            if (indexOfStar != -1)
            {
                absPath = absPath.Replace("*", STAR_REPLACEMENT);
            }

            string res = compute(absPath);
            if (indexOfColon != -1
                && res.IndexOf(COL_REPLACEMENT, StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                res = res.Replace(COL_REPLACEMENT, ":");
            }

            if (indexOfStar != -1
                && res.IndexOf(STAR_REPLACEMENT, StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                res = res.Replace(STAR_REPLACEMENT, "*");
            }

            return res;
        }


        /// <summary>
        /// Built once, when the class is first used: a character class of the platform's invalid
        /// file-name characters, NUL, tab, control characters 1 to 31, and the space.
        /// </summary>
        static Regex fileExtensionCheckerRegex = InitFileExtensionCheckerRegex();

        private static Regex InitFileExtensionCheckerRegex()
        {
            string invalidNameFormat = "[{0}{1}{2}{3} ]";

            return new Regex(String.Format(invalidNameFormat,
                Regex.Escape(new String(Path.GetInvalidFileNameChars())),
                Regex.Escape(new String(new[] { '\0' })),
                Regex.Escape(new String(new[] { '\x0009' })),
                Regex.Escape(new String(new[] { (char)1, (char)2, (char)3, (char)4, (char)5, (char)6, (char)7, (char)8, (char)9, (char)0x0a, (char)0x0b, (char)0x0c, (char)0x0d, (char)0x0e, (char)0x0f, (char)0x10, (char)0x11, (char)0x12, (char)0x13, (char)0x14, (char)0x15, (char)0x16, (char)0x17, (char)0x18, (char)0x19, (char)0x1a, (char)0x1b, (char)0x1c, (char)0x1d, (char)0x1e, (char)0x1f }))));
        }
        /// <summary>
        /// Null or all-whitespace extensions are invalid. Otherwise any character the regex matches
        /// makes the extension invalid, so ".aspx" passes and ".as px" fails on the space.
        /// </summary>
        public static bool IsValidFileExtension(String extension)
        {
            if (extension == null || extension.Trim().Length == 0)
            {
                return false;
            }

            return false == fileExtensionCheckerRegex.IsMatch(extension);
        }
    }
}
