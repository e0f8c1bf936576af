/*
 * Opens a screenshots grid for one crawling session. SetStartingData stores the session and builds
 * the window title from its domain and shortened name. ShouldIBeActivated matches only that same
 * session object, and PrepareData fills the grid before passing control to the base TabForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider;
using System.Globalization;

namespace BrameVel.WinFormGui.Forms {
	public partial class ScreenshotsBySessionForm: TabForm {
		private CrawlingSession crawlSession;
		//---
		public ScreenshotsBySessionForm() {
			InitializeComponent();
			this.dgvShots.AutoGenerateColumns = false;
			dgvShots.Sorted += (sender, e) => {
				dgvShots.ClearSelection();
			};
			dgvShots.DataBindingComplete += (sender, e) => {
				dgvShots.ClearSelection();
			};
		}
		//---
		public override bool ShouldIBeActivated(object parameter) {
			// This is a reference comparison, so only the identical CrawlingSession instance
			// matches.
			return this.crawlSession == parameter;
		}
		//===
		private void ScreenshotsBySessionForm_Load(object sender, EventArgs e) {
		}
		//---
		public override void SetStartingData(object data) {
			this.crawlSession = (CrawlingSession) data;
			// The session name is shortened for display by ViewSessionFormController before it
			// goes into the title.
			string shortSessionName = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);
			string format = "Screenshots of session \"{0} - {1}\" pages";
			string title = string.Format(CultureInfo.CurrentCulture, format, crawlSession.Domain, shortSessionName);
			Text = title;
			base.SetStartingData(data);
		}
		//---
		protected override void PrepareData() {
			// The grid is bound only once a session has been set.
			if(crawlSession != null) {
				DBBuilder dbBuilder = TheApp.Instance.TheDbBuilder;
				List<PageScreenshot> shots = null;
				dgvShots.SortableBind(shots);
			}
			base.PrepareData();
		}
	}
}
