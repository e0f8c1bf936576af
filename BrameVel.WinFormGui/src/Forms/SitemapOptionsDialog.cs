/*
 * A fixed-size modal dialog that wraps the shared sitemap options control with OK and Cancel
 * buttons. It hands option reads and the visibility switches for skipping non-200 and noindex
 * pages straight to that control. SitemapOptionsDialogController attaches itself through the
 * Controller property.
 */
using System.Drawing;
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
	/// <summary>
	/// Keeps no option state of its own: option reads and the two visibility switches go straight
	/// to the embedded sitemapOptionsUI, and the controller field stays null until a
	/// SitemapOptionsDialogController assigns it.
	/// </summary>
	public class SitemapOptionsDialog : Form, ISitemapOptionsDialogView
	{
		private SitemapOptionsDialogController controller;
		private XmlSitemapExportOptionsUI sitemapOptionsUI;
		private Button btnCancel;
		private Button btnOK;
		private System.ComponentModel.IContainer components = null;

		public SitemapOptionsDialog()
		{
			// Creates sitemapOptionsUI, so the forwarding methods below rely on the constructor
			// having finished.
			InitializeComponent();
			this.Icon = ImgResources.SitemapBase;
		}

		public XmlSitemapExportOptions GetSitemapOptions()
		{
			return sitemapOptionsUI.GetSitemapOptions();
		}



		public void ShowSkipNon200Option(bool show)
		{
			sitemapOptionsUI.ShowSkipNon200Option(show);
		}

		public void ShowSkipNoIndexOption(bool show)
		{
			sitemapOptionsUI.ShowSkipNoIndexOption(show);
		}
		/// <summary>
		/// Set by SitemapOptionsDialogController's constructor rather than here.
		/// </summary>
		public SitemapOptionsDialogController Controller
		{
			get { return controller; }
			set { this.controller = value; }
		}





		/// <summary>
		/// Hands out the same control instance the dialog forwards to, so a controller built on it
		/// works on the visible options.
		/// </summary>
		public IXmlSitemapExportOptionsUIView GetXmlSitemapExportOptionsUIView()
		{
			return sitemapOptionsUI;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both buttons carry a DialogResult, so either one closes a ShowDialog call with that
		/// result; Enter and Esc map to OK and Cancel, and the options start in crawl-progress
		/// order.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SitemapOptionsDialog));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.sitemapOptionsUI = new BrameVel.WinFormGui.Controls.XmlSitemapExportOptionsUI();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// sitemapOptionsUI
			// 
			this.sitemapOptionsUI.Controller = null;
			resources.ApplyResources(this.sitemapOptionsUI, "sitemapOptionsUI");
			this.sitemapOptionsUI.Name = "sitemapOptionsUI";
			this.sitemapOptionsUI.OrderByAlphabet_Checked = false;
			this.sitemapOptionsUI.OrderByCrawlProg_Checked = true;
			// 
			// SitemapOptionsDialog
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.sitemapOptionsUI);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SitemapOptionsDialog";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
	}
}
