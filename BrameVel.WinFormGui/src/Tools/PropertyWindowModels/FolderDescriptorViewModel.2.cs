/*
 * Wraps a FolderDescriptor for a property grid. It exposes the folder's path, decoded name, sizes
 * and counts as read-only properties with localized display names, and FullPath is selected by
 * default.
 */
namespace BrameVel.WinFormGui.Tools.PropertyWindowModels
{
	using System;
	using System.ComponentModel;
	using BrameVel.Spider.Folder;
	using BrameVel.Spider.Helper;
	using BrameVel.Spider.DB.Entities;
	using System.Web;

	[DefaultProperty("FullPath")]
	public class FolderDescriptorViewModel
	{
		/// <summary>
		/// Hidden from the grid. The setter and the constructor both reject null, so every getter
		/// can dereference folder.
		/// </summary>
		[Browsable(false)]
		public FolderDescriptor Folder
		{
			get
			{
				return folder;
			}
			set
			{
				if(value == null)
					throw new ArgumentNullException("value");

				folder = value;
			}
		}
		FolderDescriptor folder;

		static char[] newLineChars = new char[] { '\r', '\n' };

		public FolderDescriptorViewModel(FolderDescriptor folder)
		{
			if(folder == null)
				throw new ArgumentNullException("folder");

			this.folder = folder;
		}

		[LocalizedDisplayName("DisplayNameFolderDescriptorFullPath")]
		public virtual string FullPath
		{
			get
			{
				// Passes the path through Uri to get its string form; the Uri constructor throws
				// UriFormatException when the path is not a valid absolute URI.
				return new Uri(folder.FullPath).ToString();
			}
		}

		[LocalizedDisplayName("DisplayNameFolderDescriptorName")]
		public virtual string Name
		{
			get
			{
				return GetDecodedBeautifiedName(folder.Name);
			}
		}

		/// <summary>
		/// URL-decodes the name, then rewrites CR and LF as visible escape sequences so the name
		/// stays on one line; for example, "a%0Ab" decodes to a, newline, b and is returned as a,
		/// backslash, n, b.
		/// </summary>
		internal static string GetDecodedBeautifiedName(string name)
		{
			string ret = HttpUtility.UrlDecode(name);

			if(ret.IndexOfAny(newLineChars) != -1)
				ret = ret.Replace("\r", "\\r").Replace("\n", "\\n");

			return ret;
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
				return folder.SubFolders.Count;
			}
		}
	}
}
