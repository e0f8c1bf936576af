/*
 * Lists the screenshots of one group (a page, an authority, a domain or all home pages) and
 * previews the selected one. SetStartingData stores the ScreenshotsGroupData and sets the titles.
 * PrepareData then loads the matching list from TheApp.Instance.Shots, and LoadUIOnDataReady binds
 * that list and shows the count. The constructor subscribes to the app-wide ScreenShot and
 * ScreenshotRemoved events to add matching rows or drop removed ones, and FormClosed unsubscribes.
 * Entering a row shows its screenshot in the viewer, and the context menu asks before removing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider;
using System.Globalization;

namespace BrameVel.WinFormGui.Forms {
	public partial class ScreenshotsByDomainForm: TabForm {
		/// <summary>
		/// Set once by SetStartingData; its ScreenshotGroup decides which of CrawledPage, Authority
		/// or Domain the other methods read.
		/// </summary>
		private ScreenshotsGroupData sgData;
		/// <summary>
		/// Only the initial load lives here; later adds and removals go straight to the grid, so
		/// totals are read from the grid rows.
		/// </summary>
		private List<PageScreenshot> screenshots;
		//---
		public ScreenshotsByDomainForm() {
			InitializeComponent();
			this.dgvShots.AutoGenerateColumns = false;
			// Clearing after a sort or rebind leaves the grid with no row shown as selected.
			dgvShots.Sorted += (sender, e) => {
				dgvShots.ClearSelection();
			};
			dgvShots.DataBindingComplete += (sender, e) => {
				dgvShots.ClearSelection();
			};
			//---
			TheApp.Instance.Shots.ScreenShot += new System.EventHandler<ItemEventArgs<PageScreenshot>>(Shots_ScreenShot);
			TheApp.Instance.Shots.ScreenshotRemoved += new System.EventHandler<ItemEventArgs<PageScreenshot>>(Shots_ScreenshotRemoved);
		}
		//===
		private void ScreenshotsBySessionForm_Load(object sender, EventArgs e) {

		}
		//---
		void Shots_ScreenShot(object sender, ItemEventArgs<PageScreenshot> e) {
			PageScreenshot shot = e.Item;
			// Page matches by authority name and path text, Authority by authority Id, Domain by
			// the authority's Domain.Id, and AllHomePages by a path of exactly "/". For example, a
			// Domain group with Id 7 accepts a shot from any authority whose Domain.Id is 7.
			bool added = ((sgData.ScreenshotGroup == ScreenshotGroup.Page) && shot.PageLocator.DomainAuthority.Name == sgData.CrawledPage.Authority && shot.PageLocator.Path == sgData.CrawledPage.Path)
						 || ((sgData.ScreenshotGroup == ScreenshotGroup.Authority) && shot.PageLocator.DomainAuthority.Id == this.sgData.Authority.Id)
						 || ((sgData.ScreenshotGroup == ScreenshotGroup.Domain) && shot.PageLocator.DomainAuthority.Domain.Id == sgData.Domain.Id)
						 || ((sgData.ScreenshotGroup == ScreenshotGroup.AllHomePages) && shot.PageLocator.Path == "/");
			if(added) {
				dgvShots.AddItem(e.Item);
				// The count is read after AddItem, so it includes the new row.
				SafeGui.SetText(txtTotScreenshots, dgvShots.Rows.Count.ToString(CultureInfo.CurrentCulture));
			}
		}
		//---
		void Shots_ScreenshotRemoved(object sender, ItemEventArgs<PageScreenshot> e) {
			// There is no group check: every removed screenshot is passed to RemoveItem, and the
			// count is then reread from the grid. Each view reads its own copy of a shot, so the
			// row removed is the one whose shot has the removed shot's Id.
			SafeGui.SafeSend(() => dgvShots.RemoveItem(dgvShots.Rows.Cast<DataGridViewRow>().Select(r => (PageScreenshot)r.DataBoundItem).FirstOrDefault(s => s.Id == e.Item.Id) ?? e.Item));
			SafeGui.SetText(txtTotScreenshots, dgvShots.Rows.Count.ToString(CultureInfo.CurrentCulture));
		}
		
		//---
		public override bool ShouldIBeActivated(object parameter) {
			// An AllHomePages window accepts any parameter except data for another group. Other windows need the very same
			// ScreenshotsGroupData instance, because object == compares references, so a new
			// instance with equal values does not match.
			ScreenshotsGroupData requested = parameter as ScreenshotsGroupData;
			if(sgData.ScreenshotGroup == ScreenshotGroup.AllHomePages) return requested == null || requested.ScreenshotGroup == ScreenshotGroup.AllHomePages;
			return this.sgData == parameter;
		}
		//---
		public override void SetStartingData(object data) {
			// This throws InvalidCastException for other types, and it must run before
			// SetSpecializedLocalText, which reads sgData.
			this.sgData = (ScreenshotsGroupData) data;
			SetSpecializedLocalText();
			base.SetStartingData(data);
		}
		//---
		protected override void SetSpecializedLocalText() {
			string name;
			// The shown name is the page's full URI, the authority name, the domain display name
			// or the localized all-home-pages title. Any other group throws.
			switch(sgData.ScreenshotGroup) {
				case ScreenshotGroup.Page:
					name = sgData.CrawledPage.GetPageFullUri().ToString();
					break;
				case ScreenshotGroup.Authority:
					name = sgData.Authority.Name;
					break;
				case ScreenshotGroup.Domain:
					name = this.sgData.Domain.DisplayName;
					break;
				case ScreenshotGroup.AllHomePages:
					name = Strings.TitleScreenshotsAllHomePages;
					break;
				default:
					throw new InvalidOperationException();
			}
			string windowName;
			// AllHomePages uses its title as it is. The other groups insert the name into
			// TitleScreenshotsByMask.
			if(sgData.ScreenshotGroup == ScreenshotGroup.AllHomePages) windowName = name;
			else {
				string format = Strings.TitleScreenshotsByMask;
				windowName = string.Format(CultureInfo.CurrentCulture, format, name);
			}
			Text = windowName;
			txtScreenshotsFrom.Text = name;
			base.SetSpecializedLocalText();
		}
		
		//---
		protected override void PrepareData() {
			// Each group uses its own Shots query, and LoadUIOnDataReady binds the list set here.
			switch(this.sgData.ScreenshotGroup) {
				case ScreenshotGroup.Page:
					screenshots = TheApp.Instance.Shots.GetByPage(this.sgData.CrawledPage);
					break;
				case ScreenshotGroup.Authority:
					screenshots = TheApp.Instance.Shots.GetByDomainAuthority(this.sgData.Authority);
					break;
				case ScreenshotGroup.Domain:
					screenshots = TheApp.Instance.Shots.GetByDomain(this.sgData.Domain);
					break;
				case ScreenshotGroup.AllHomePages:
					screenshots = TheApp.Instance.Shots.GetHomePages();
					break;
			}
			base.PrepareData();
		}
		//---
		protected override void LoadUIOnDataReady() {
			// Binding is skipped if the form was disposed before the data was ready.
			if(IsDisposed) return;
			dgvShots.SortableBind(this.screenshots);
			txtTotScreenshots.Text = screenshots.Count.ToString(CultureInfo.CurrentCulture);
			base.LoadUIOnDataReady();
		}
		
		//---
		private void dgvShots_CellEnter(object sender, DataGridViewCellEventArgs e) {
			if(dgvShots.CurrentRow == null) return;
			// Entering any cell of a row previews that row's bound PageScreenshot.
			PageScreenshot shot = (PageScreenshot) dgvShots.CurrentRow.DataBoundItem;
			this.shotViewerTooled.Screenshot = shot;
		}
		//---
		private void miRemoveScreenshot_Click(object sender, EventArgs e) {
			if(dgvShots.CurrentRow == null) return;
			// Button2 (No) is the default, so pressing Enter does not remove.
			DialogResult dlr = MessageBox.Show(this, "Remove selected Screenshot?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if(dlr != DialogResult.Yes) return;
			PageScreenshot shot = (PageScreenshot) dgvShots.CurrentRow.DataBoundItem;
			// The row is not removed here; the grid drops rows only in Shots_ScreenshotRemoved.
			TheApp.Instance.Shots.RemoveScreenshot(shot);
		}
		//---
		private void ScreenshotsByDomainForm_FormClosed(object sender, FormClosedEventArgs e) {
			// New delegates still unsubscribe, because delegate equality compares target and
			// method. This stops the app-wide Shots from holding and updating the closed form.
			TheApp.Instance.Shots.ScreenShot -= new System.EventHandler<ItemEventArgs<PageScreenshot>>(Shots_ScreenShot);
			TheApp.Instance.Shots.ScreenshotRemoved -= new System.EventHandler<ItemEventArgs<PageScreenshot>>(Shots_ScreenshotRemoved);
		}

		private void dgvShots_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
			// Header cells report index -1. A right-click moves the current cell so that
			// miRemoveScreenshot_Click, which reads CurrentRow, acts on the clicked row.
			if(e.ColumnIndex < 0 || e.RowIndex < 0) return;
			if(e.Button == MouseButtons.Right)
				dgvShots.CurrentCell = dgvShots.Rows[e.RowIndex].Cells[e.ColumnIndex];
		}
		
	}
	//===
	public class ScreenshotsGroupData {
		/// <summary>
		/// Only the property that matches ScreenshotGroup is read; the others may stay unset.
		/// </summary>
		public ScreenshotGroup ScreenshotGroup { get; set; }
		public WebDomainAuthority Authority { get; set; }
		public WebDomain Domain { get; set; }
		public CrawledPage CrawledPage { get; set; }
	}
}
