/*
 * Modal dialog in which the user picks a site property and search analytics criteria; every
 * property and call is passed straight to the embedded settings panel. The controller is created
 * before the controls, and only the panel's validation decides whether OK closes the dialog.
 * Cancel closes with a Cancel result and skips validation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Forms
{
	public class GwtSearchAnalyticsSettingsForm : Form, IGwtSearchAnalyticsSettingsFormView
	{
		GwtSearchAnalyticsSettingsFormController controller;

		private Button btnOK;
		private Button btnCancel;
		private GwtSearchAnalyticsSettingsPanel saSettingsPanel;
		private IContainer components = null;

		public GwtSearchAnalyticsSettingsForm()
		{
			controller = new GwtSearchAnalyticsSettingsFormController(this);

			InitializeComponent();

			this.Icon = ImgResources.gwt_search_analytics_16;
		}

		public BL.GWT.WebmasterToolsService GscService
		{
			get { return saSettingsPanel.GscService; }
			set { saSettingsPanel.GscService = value; }
		}

		public string PreferredSiteProperty
		{
			get { return saSettingsPanel.PreferredSiteProperty; }
			set { saSettingsPanel.PreferredSiteProperty = value; }
		}


		/// <summary>
		/// Read-only: the criteria are taken from the panel's current state, while SetLatesCriteria
		/// is the way to preload them.
		/// </summary>
		public SearchAnalyticsCriteria Criteria
		{
			get { return saSettingsPanel.Criteria; }
		}

		public void SetLatesCriteria(SearchAnalyticsCriteria latestCriteria)
		{
			saSettingsPanel.SetLatestCriteria(latestCriteria);
		}

		#region Events

		private void btnOK_Click(object sender, EventArgs e)
		{
			var dialogResult = this.saSettingsPanel.ValidateAll();
			if(dialogResult!=DialogResult.OK)
			{
				// Clearing both results keeps the modal dialog open, even if the button still
				// holds OK from an earlier accepted click.
				this.btnOK.DialogResult = DialogResult.None;
				this.DialogResult = DialogResult.None;
			}
			else
			{
				this.btnOK.DialogResult = DialogResult.OK;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(GwtSearchAnalyticsSettingsForm));
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.saSettingsPanel = new GwtSearchAnalyticsSettingsPanel();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// saSettingsPanel
			// 
			resources.ApplyResources(this.saSettingsPanel, "saSettingsPanel");
			this.saSettingsPanel.Name = "saSettingsPanel";
			// 
			// GwtSearchAnalyticsSettingsForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.saSettingsPanel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GwtSearchAnalyticsSettingsForm";
			this.ResumeLayout(false);
		}
	} 

	public interface IGwtSearchAnalyticsSettingsFormView
	{
		WebmasterToolsService GscService
		{
			get;
			set;
		}

		string PreferredSiteProperty
		{
			get;
			set;
		}

		void SetLatesCriteria(SearchAnalyticsCriteria latestCriteria);

		SearchAnalyticsCriteria Criteria
		{
			get;
		}
	} ;
}
