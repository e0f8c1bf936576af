/*
 * Presents a crawled site folder in a property grid. It shows the full path normalized through
 * Uri, the name URL-decoded with line breaks escaped, the local and total byte and page counts,
 * and the number of subfolders. The folder reference is never null, because both the constructor
 * and the setter reject it.
 */
using System;

using BrameVel.Spider.Folder;
using BrameVel.Spider.Helper;
using System.ComponentModel; 

namespace BrameVel.WinFormGui.Tools.PropertyWindowModels
{
    [DefaultProperty("FullPath")]
    public class FolderDescriptorViewModel
    {
        static char[] newLineChars = { '\r', '\n' };

        FolderDescriptor folder;

        [Browsable(false)]
        public FolderDescriptor Folder
        {
            get { return folder; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                folder = value;
            }
        }

        public FolderDescriptorViewModel(FolderDescriptor folder)
        {
            if (folder == null)
                throw new ArgumentNullException("folder");

            this.folder = folder;
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorFullPath")]
        public virtual string FullPath
        {
            // Round-trips through Uri, so a malformed or relative FullPath throws
            // UriFormatException when the grid reads this property. The value shown is Uri's
            // display form, not the stored text.
            get { return new Uri(folder.FullPath).ToString(); }
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorName")]
        public virtual string Name
        {
            get { return GetDecodedBeautifiedName(folder.Name); }
        }

        /// <summary>
        /// Decodes percent and plus escapes, then spells out CR and LF as backslash sequences so a
        /// name fits on one grid line. For example, "a%0Ab" decodes to a, newline, b and is
        /// returned as the text a\nb.
        /// </summary>
        internal static string GetDecodedBeautifiedName(string name)
        {
            string result = System.Web.HttpUtility.UrlDecode(name);

            // For the usual name without line breaks, this check skips both Replace calls.
            if (result.IndexOfAny(newLineChars) != -1)
            {
                result = result.Replace("\r", "\\r").Replace("\n", "\\n");
            }

            return result;
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorLocalBytesSize")]
        public virtual int LocalBytesSize
        {
            get
            {
                return folder.LocalBytesSize;
            }
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorTotalBytesSize")]
        public virtual int TotalBytesSize
        {
            get
            {
                return folder.TotalBytesSize;
            }
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorLocalPagesNr")]
        public virtual int LocalPagesNr
        {
            get
            {
                return folder.LocalPagesNr;
            }
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorTotalPagesNr")]
        public virtual int TotalPagesNr
        {
            get
            {
                return folder.TotalPagesNr;
            }
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorLocalSubFoldersNr")]
        public virtual int LocalSubFoldersNr
        {
            get
            {
                // Counts the entries of the folder's SubFolders collection; no total counterpart
                // is exposed for subfolders.
                return folder.SubFolders.Count;
            }
        }
    }
}
