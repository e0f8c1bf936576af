/*
 * Provides the error-report dialog, which collects an optional reply e-mail address and a
 * description of what happened. ExceptionBoxController, created in the constructor with the
 * exception, holds the logic. The form forwards validation, checkbox, link and send events to it,
 * and exposes its controls only through IExceptionBoxView. The dialog has no working close button
 * and ends when the controller calls SetDialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;

using log4net;

using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.BL;

using System.ComponentModel;

namespace BrameVel.WinFormGui.FrameworkForms
{
	public class ExceptionBox : Form, IExceptionBoxView
	{
		#region Private fields and controls

		private ExceptionBoxController controller;
		private RichTextBox richTxtExplanation;
		private Button btnSend;
		private TextBox txtEMail;
		private TextBox txtDescription;
		private Label lblDescription;
		private ErrorProvider errorProvider;
		private CheckBox cbEmail;
		private Label lblEMailUsage;
		private Label lblDescriptionExplained;
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Public methods

		public ExceptionBox() : this(null) { }

		public ExceptionBox(Exception exception)
		{
			// The controller is built before InitializeComponent, so its constructor runs while
			// the view's controls do not yet exist.
			controller = new ExceptionBoxController(this, exception);
			InitializeComponent();
			Icon = ImgResources.BrameVelChameleon;
		}

	
		#endregion

		#region Private methods

		private void btnSend_Click(object sender, EventArgs e)
		{
			// Sending, and any retry or error messages, are left to the controller, which calls
			// back through the view methods below.
			controller.Send();
		}


		protected override CreateParams CreateParams
		{
			[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				CreateParams cp = base.CreateParams;
				// CS_NOCLOSE disables the window's close button and the system menu's Close item.
				cp.ClassStyle = cp.ClassStyle | NativeMethods.CS_NOCLOSE;
				return cp;
			}
		}

		private void txtEMail_Validating(object sender, CancelEventArgs e)
		{
			// The controller returns true when the address is unacceptable, and that keeps focus
			// in the e-mail box.
			if (controller.EMail_Validating()) e.Cancel = true;
		}
		internal static bool IsValidEmailAddress(string eMail)
		{
			return ExceptionBoxController.IsValidEmailAddress(eMail);
		}

		private void txtEMail_Validated(object sender, EventArgs e)
		{
			controller.EMail_Validated();
		}

		private void txtDescription_Validating(object sender, CancelEventArgs e)
		{
			// Unlike the e-mail check, this never cancels, so focus can always leave the
			// description box.
			controller.Description_Validating();
		}

		private void txtDescription_Validated(object sender, EventArgs e)
		{

			controller.Description_Validated();
		}

		private void cbEmail_CheckedChanged(object sender, EventArgs e)
		{
			controller.Email_CheckedChanged();
		}

		private void richTxtExplanation_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			controller.TxtExplanation_LinkClicked(e.LinkText, this.Handle);
		}

		#endregion

		#region Protected methods
		/// <summary>
		/// Reads or replaces the whole text of the read-only explanation box.
		/// </summary>
		protected string Explanation
		{
			get { return richTxtExplanation.Text; }
			set { richTxtExplanation.Text = value; }
		}
		#endregion


		#region IExceptionBoxView Members

		public string EMailText
		{
			get
			{
				return txtEMail.Text;
			}
			set
			{
				txtEMail.Text = value;
			}
		}

		public bool EMailEnabled
		{
			set
			{
				txtEMail.Enabled = value;
			}
		}

		public bool EmailChecked
		{
			get
			{
				return cbEmail.Checked;
			}
		}

		public void EMailSelect(int pos, int length)
		{
			txtEMail.Select(pos, length);
		}

		public void EMailSetError(string errorMsg)
		{
			errorProvider.SetError(txtEMail, errorMsg);
		}

		/// <summary>
		/// An empty string removes the error icon from the e-mail box.
		/// </summary>
		public void EMailCancelError()
		{
			errorProvider.SetError(txtEMail, string.Empty);
		}

		public string DescriptionText
		{
			get { return txtDescription.Text; }
		}

		public void DescriptionSetError(string errorMsg)
		{
			errorProvider.SetError(txtDescription, errorMsg);
		}

		public void DescriptionCancelError()
		{
			errorProvider.SetError(txtDescription, string.Empty);
		}

		public bool ShowMessageBoxRetry(string body, string title)
		{
			DialogResult res = MessageBox.Show(this, body, title, MessageBoxButtons.RetryCancel,
				MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			// Retry is the default button, and the method returns true only when the user chose
			// it.
			return res == System.Windows.Forms.DialogResult.Retry;
		}

		public void ShowMessageBoxError(string body, string title)
		{
			MessageBox.Show(this, body, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void ShowMessageBoxInfo(string body, string title)
		{
			MessageBox.Show(this, body, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public void SetDialogResult(bool canSurvive)
		{
			// Maps a true canSurvive to Ignore and false to Abort. Setting DialogResult also
			// closes the modal dialog.
			if (canSurvive)
				DialogResult = DialogResult.Ignore;
			else
				DialogResult = DialogResult.Abort;
		}

		#endregion

		#region Designer code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The e-mail checkbox starts checked. The description box takes Enter and Tab as text
		/// instead of moving focus.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionBox));
			this.richTxtExplanation = new System.Windows.Forms.RichTextBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.txtEMail = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.cbEmail = new System.Windows.Forms.CheckBox();
			this.lblEMailUsage = new System.Windows.Forms.Label();
			this.lblDescriptionExplained = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// richTxtExplanation
			// 
			resources.ApplyResources(this.richTxtExplanation, "richTxtExplanation");
			this.richTxtExplanation.Name = "richTxtExplanation";
			this.richTxtExplanation.ReadOnly = true;
			this.richTxtExplanation.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTxtExplanation_LinkClicked);
			// 
			// btnSend
			// 
			resources.ApplyResources(this.btnSend, "btnSend");
			this.btnSend.Name = "btnSend";
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// txtEMail
			// 
			resources.ApplyResources(this.txtEMail, "txtEMail");
			this.txtEMail.Name = "txtEMail";
			this.txtEMail.Validating += new System.ComponentModel.CancelEventHandler(this.txtEMail_Validating);
			this.txtEMail.Validated += new System.EventHandler(this.txtEMail_Validated);
			// 
			// txtDescription
			// 
			this.txtDescription.AcceptsReturn = true;
			this.txtDescription.AcceptsTab = true;
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Validating += new System.ComponentModel.CancelEventHandler(this.txtDescription_Validating);
			this.txtDescription.Validated += new System.EventHandler(this.txtDescription_Validated);
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// cbEmail
			// 
			resources.ApplyResources(this.cbEmail, "cbEmail");
			this.cbEmail.Checked = true;
			this.cbEmail.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbEmail.Name = "cbEmail";
			this.cbEmail.UseVisualStyleBackColor = true;
			this.cbEmail.CheckedChanged += new System.EventHandler(this.cbEmail_CheckedChanged);
			// 
			// lblEMailUsage
			// 
			resources.ApplyResources(this.lblEMailUsage, "lblEMailUsage");
			this.lblEMailUsage.Name = "lblEMailUsage";
			// 
			// lblDescriptionExplained
			// 
			resources.ApplyResources(this.lblDescriptionExplained, "lblDescriptionExplained");
			this.lblDescriptionExplained.Name = "lblDescriptionExplained";
			// 
			// ExceptionBox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblDescriptionExplained);
			this.Controls.Add(this.lblEMailUsage);
			this.Controls.Add(this.txtEMail);
			this.Controls.Add(this.cbEmail);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.richTxtExplanation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExceptionBox";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
