/*
 * Checks proposed file paths against the platform's invalid file-name characters and strips
 * separators and dots from user input. IsFilePathValid isolates the base name between the last
 * backslash and the last dot, applies length, colon and existence rules, then asks the overridable
 * IsCharValid about each character. The constructor caches the separator strings that Sanitize
 * removes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace BrameVel.WinFormGui.Helpers
{
    public partial class FSNameHelper : IFSNameHelper
    {
        private static char[] invalidFileNameChars = Path.GetInvalidFileNameChars();

        private readonly string directorySeparatorString;

        private readonly string altDirectorySeparatorString;

        public FSNameHelper()
        {
            char directorySeparatorChar = Path.DirectorySeparatorChar;
            directorySeparatorString = directorySeparatorChar.ToString(CultureInfo.InvariantCulture);
            char altDirectorySeparatorChar = Path.AltDirectorySeparatorChar;
            altDirectorySeparatorString = altDirectorySeparatorChar.ToString(CultureInfo.InvariantCulture);
        }

        public virtual bool IsCharValid(char c)
        {
            // Backspace counts as valid even when the platform lists it as invalid; any other
            // character is valid only if absent from the list.
            if (c == '\b' || !invalidFileNameChars.Contains(c))
            {
                return true;
            }
            return false;
        }

        public virtual bool IsFilePathValid(string filePath)
        {
            if (filePath == null || filePath.Trim().Length == 0)
            {
                return false;
            }
            // Example: for C:\dir\report.txt the last dot is at 13 and the last backslash at 6, so
            // the base name is Substring(7, 6), "report".
            int nameEnd = filePath.LastIndexOf('.');
            if (nameEnd < 0)
            {
                nameEnd = filePath.Length;
            }
            int lastBackslash = filePath.LastIndexOf('\\');
            // A dot before the last backslash lies in a directory name, as in C:\a.b\file, so the
            // name runs to the end of the string.
            if (nameEnd < lastBackslash)
            {
                nameEnd = filePath.Length;
            }
            // With no backslash, lastBackslash is -1 and the name starts at index 0.
            string baseName = filePath.Substring(lastBackslash + 1, nameEnd - lastBackslash - 1);
            if (baseName == null || baseName.Trim().Length == 0)
            {
                return false;
            }
            if (baseName.IndexOfAny(invalidFileNameChars) != -1)
            {
                return false;
            }
            if (baseName.Length > 260)
            {
                return false;
            }
            // More than one colon, as in C:\a:b, yields three or more parts and fails.
            if (filePath.Split(new char[1]
            {
                ':'
            }).Length > 2)
            {
                return false;
            }
            // The case-insensitive last match of the base name marks where the directory part
            // ends.
            int nameStart = filePath.LastIndexOf(baseName, StringComparison.InvariantCultureIgnoreCase);
            string directoryPart = filePath.Substring(0, nameStart);
            if (directoryPart.Length > 248)
            {
                return false;
            }
            // A path naming an existing directory or file is rejected, so only new paths pass.
            DirectoryInfo directoryInfo = new DirectoryInfo(filePath);
            if (directoryInfo.Exists)
            {
                return false;
            }
            FileInfo fileInfo = new FileInfo(filePath);
            if (fileInfo.Exists)
            {
                return false;
            }
            using (IEnumerator<char> enumerator = baseName.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    char current = enumerator.Current;
                    // IsCharValid is virtual, so a derived class can reject more characters here.
                    if (!IsCharValid(current))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public string Sanitize(string userInput)
        {
            if (userInput == null || userInput.Trim().Length == 0)
            {
                return string.Empty;
            }
            // With '\' and '/' as the separators, "a/b.txt" becomes "abtxt".
            return userInput.Replace(directorySeparatorString, "").Replace(altDirectorySeparatorString, "").Replace(".", "");
        }
    }
}
