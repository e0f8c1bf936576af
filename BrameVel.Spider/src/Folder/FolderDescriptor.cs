/*
 * A node in a folder tree that tracks page and byte totals for a path. Building a descriptor with
 * a parent appends it to that parent's SubFolders, so it joins the tree once, at creation.
 * Equality and hashing use only FullPath, so two descriptors with the same path match in sets and
 * dictionaries.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
#endregion

namespace BrameVel.Spider.Folder
{
    public class FolderDescriptor
    {
        /// <summary>
        /// A null path throws ArgumentNullException. A null parent makes this a root.
        /// </summary>
        public FolderDescriptor(string path, FolderDescriptor parent)
        {
            if (path == null) { throw new ArgumentNullException(); }

            FullPath = path;
            Parent = parent;
            SubFolders = new List<FolderDescriptor>();
            if (parent != null) { Parent.SubFolders.Add(this); }
        }

        /// <summary>
        /// Only the total fields change, and nothing reaches the parent. Pages of 500 and 1200
        /// bytes give TotalBytesSize 1700 and TotalPagesNr 2.
        /// </summary>
        public void AddPageData(CrawledPage page)
        {
            TotalBytesSize += page.Bytes;
            TotalPagesNr++;
        }

        /// <summary>
        /// Full folder path
        /// </summary>
        public string FullPath { get; private set; }

        public string Name { get; set; }

        public FolderDescriptor Parent { get; private set; }
        public int TotalBytesSize { get; set; }
        public int LocalBytesSize { get; set; }

        public int TotalPagesNr { get; set; }
        public int LocalPagesNr { get; set; }

        public List<FolderDescriptor> SubFolders { get; private set; }

        public override string ToString()
        {
            return FullPath;
        }

        #region Equals & GetHashCode
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) { return false; }

            var p = obj as FolderDescriptor;
            if (ReferenceEquals(p, null)) { return false; }

            // check reference equality faster
            if (ReferenceEquals(p, this)) { return true; }

            // Return true if the fields match:
            return FullPath.Equals(p.FullPath);
        }

        /// <summary>
        /// Matches Equals, which compares FullPath, so equal descriptors share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return FullPath.GetHashCode();
        }
        #endregion
    }
}
