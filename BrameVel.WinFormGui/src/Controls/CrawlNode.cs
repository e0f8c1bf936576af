/*
 * Wraps one crawled page as a tree node. Each display property reads through to the page, and
 * returns null when no page was given instead of throwing. The truncation image is chosen from two
 * icons shared by every node: the serious-error icon when the page is truncated, otherwise a blank
 * one.
 */
using System.Web;
using Aga.Controls.Tree;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using System.Drawing;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Resources;
using StructureMap;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Controls {
	public class CrawlNode : Node, ICrawlNode {
		private string auth;

		/// <summary>
		/// A blank 16x16 bitmap keeps the image column the same width for pages that are not
		/// truncated.
		/// </summary>
		private static Image emptyImage       = new Bitmap (16, 16);
		private static Image seriousErrorIcon = ImgResources.SeriousError;
		private static Image truncatedIcon    = seriousErrorIcon;
		private static Image nonTruncatedIcon = emptyImage;

		public CrawlNode (CrawledPage page, string auth = null) {
			Page = page;
			this.auth = auth;
		}

		public CrawledPage Page { get; private set; }
		public Bitmap Icon { get; set; }
		public FolderDescriptor Folder { get; set; }

		public string Title { get { return Page?.Title; } }
		public string MetaDescription { get { return Page?.MetaDescription; } }
		public int? CrawlProg { get { return Page?.CrawlingProgressive; } }
		/// <summary>
		/// A status code of zero or below counts as no status and shows as null.
		/// </summary>
		public int? Status { get { return Page != null && (int)Page.StatusCode > 0 ? (int?)Page.StatusCode : null; } }
		public bool? Truncated { get { return Page?.Truncated; } }
		public Image TruncatedImg { get { return Truncated.HasValue && Truncated.Value ? truncatedIcon : nonTruncatedIcon; } }
	}
}
