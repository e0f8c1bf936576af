/*
 * Shows a link that opens a context menu acting as a colour key for crawled page states. Each
 * coloured item takes its text colour from StatusCodeGuiHelper. The helper is given a sample page
 * built to fall in that item's state, so the key matches whatever colours the helper gives real
 * pages.
 */
using System.Windows.Forms;
using System.Drawing;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls
{
	public partial class Legend : UserControl
	{
		public Legend()
		{
			InitializeComponent();
			this.ContextMenuStrip = contextMenuStrip;

			// Each sample page sets only the fields its state needs, for instance a path that
			// differs from its canonical path. The robots.txt and HTML page items are not
			// recoloured here and keep the colours their resources give them.
			SetMenuStuff(miError, new CrawledPage(){StatusCode = System.Net.HttpStatusCode.NotFound});
			SetMenuStuff(miWarning, new CrawledPage() { StatusCode = System.Net.HttpStatusCode.Found });
			SetMenuStuff(miNonCanonical, new CrawledPage() { StatusCode = System.Net.HttpStatusCode.OK, Path="/a", CanonicalPath="/b" });
			SetMenuStuff(miNoIndex, new CrawledPage() { StatusCode = System.Net.HttpStatusCode.OK, MetaRobots = "noindex, nofollow" });
			SetMenuStuff(miNonCrawled, new CrawledPage() { StatusCode = (System.Net.HttpStatusCode)(-1) });
		}

		private void SetMenuStuff(ToolStripMenuItem menuItem, CrawledPage dummyPage)
		{
			Color color = StatusCodeGuiHelper.GetWinTextColor(dummyPage);
			menuItem.ForeColor = color;
		}

		private Image CreateImage(Color color)
		{
			Bitmap bitmap = new Bitmap(16, 16);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				using (Brush backgroundBrush = new SolidBrush(color))
				{
					graphics.FillRectangle(backgroundBrush, 0, 0, 15, 15);
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Clicking the link toggles the menu: it opens below the link when hidden and closes when
		/// shown.
		/// </summary>
		private void linkLegend_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (!contextMenuStrip.Visible)
			{
				contextMenuStrip.Show(linkLegend, new Point(0, linkLegend.Height));
			}
			else {
				contextMenuStrip.Hide();
			}
		}
	}
}
