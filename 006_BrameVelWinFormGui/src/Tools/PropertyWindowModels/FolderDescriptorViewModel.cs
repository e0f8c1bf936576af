/*
 * Wraps a FolderDescriptor for a PropertyGrid and mostly passes its sizes and counts through. Two
 * values are reshaped for display: the full path goes through Uri, and the name is URL-decoded
 * with its line breaks made visible. The wrapped folder cannot be set to null.
 */
using System.ComponentModel;
using BrameVel.Spider.Helper;
using System;
using System.Web;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Tools.PropertyWindowModels {
	/// <summary>
	/// Converts FolderDescriptor to a class with properties to be browsed in a PropertyGrid.
	/// </summary>
	[DefaultProperty("FullPath")]
	public class FolderDescriptorViewModel {
        FolderDescriptor folder;

        /// <summary>
        /// Kept out of the grid; both this setter and the constructor reject null, so the getters
        /// can dereference the folder.
        /// </summary>
        [Browsable(false)]
        public FolderDescriptor Folder {
            get { return folder; }
            set {
                if (value == null) {
                    throw new ArgumentNullException("value");
                }
                folder = value; 
            }
        }

        public FolderDescriptorViewModel(FolderDescriptor folder) {
            if (folder == null) {
                throw new ArgumentNullException("folder");
            }
            this.folder = folder;
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorFullPath")]
        public virtual string FullPath {
            get {
                // Round-trips the stored path through Uri so that the grid shows its canonical,
                // unescaped form. A relative or malformed path throws UriFormatException here.
                return new Uri(folder.FullPath).ToString();
            }
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorName")]
        public virtual string Name {
            get {
                return GetDecodedBeautifiedName(folder.Name);
            }
        }

        /// <summary>
        /// Static and internal, so other code in the assembly can format names the same way. It
        /// decodes percent and plus escapes, then replaces CR and LF with the two-character texts
        /// \r and \n so the name stays on one line. For example, "a%0Ab" decodes to a, newline, b,
        /// and is shown as a\nb.
        /// </summary>
        internal static string GetDecodedBeautifiedName(string name) {
            string decoded = HttpUtility.UrlDecode(name);
            // The IndexOfAny test skips both Replace calls when the name has no line breaks.
            if (decoded.IndexOfAny(newLineChars) != -1) {
                decoded = decoded.Replace("\r", "\\r").Replace("\n", "\\n");
            }
            return decoded;
        }

        /// <summary>
        /// The characters that make GetDecodedBeautifiedName escape line breaks.
        /// </summary>
        private static char[] newLineChars = new char[] {'\r', '\n'};

        [LocalizedDisplayName("DisplayNameFolderDescriptorLocalBytesSize")]
        public virtual int LocalBytesSize {
            get {
                return folder.LocalBytesSize;
            }
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorTotalBytesSize")]
        public virtual int TotalBytesSize {
            get {
                return folder.TotalBytesSize;
            }
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorLocalPagesNr")]
        public virtual int LocalPagesNr {
            get {
                return folder.LocalPagesNr;
            }
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorTotalPagesNr")]
        public virtual int TotalPagesNr {
            get {
                return folder.TotalPagesNr;
            }
        }

        [LocalizedDisplayName("DisplayNameFolderDescriptorLocalSubFoldersNr")]
        public virtual int LocalSubFoldersNr {
            get {
                // Counted from the SubFolders collection rather than read from a stored field, and
                // it has no Total counterpart.
                return folder.SubFolders.Count;
            }
        }
    }
}
