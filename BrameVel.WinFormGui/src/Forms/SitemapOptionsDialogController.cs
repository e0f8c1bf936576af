/*
 * A thin controller that binds itself to an options dialog view at construction and forwards
 * option reads and visibility switches to that view.
 */
using System.Windows.Forms;

using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

using BrameVel.BL;
using BrameVel.BL.XmlSitemaps;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.EditionMediators;

namespace BrameVel.WinFormGui.Forms
{
	public class SitemapOptionsDialogController
	{
		private ISitemapOptionsDialogView view;

		public SitemapOptionsDialogController(ISitemapOptionsDialogView view)
		{
			this.view = view;
			// Links back to the view so the dialog can reach this controller.
			this.view.Controller = this;
			XmlSitemapExportOptionsUIController sitemapOptionsUI = new XmlSitemapExportOptionsUIController(view.GetXmlSitemapExportOptionsUIView());
		}

		public XmlSitemapExportOptions GetSitemapOptions()
		{
			return view.GetSitemapOptions();
		}

		public void ShowSkipNon200Option(bool show)
		{
			view.ShowSkipNon200Option(show);
		}

		public void ShowSkipNoIndexOption(bool show)
		{
			view.ShowSkipNoIndexOption(show);
		}
	}
}
