/*
 * Runs a modal dialog where the user either names a new project or picks one from
 * TheApp.Instance.Projects. The paired StartProjectFormController, set through Controller,
 * supplies the start mode, the name check and the character filter, and it receives the chosen
 * name in ProjectName. Load fills the list, picks the starting mode and then turns on
 * processEvents. The handlers keep the radio buttons, name box, list and OK button in step, and OK
 * or a double-click ends the dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Properties;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms
{
	public interface IStartProjectFormView : Forms.IView
	{
	}

	public class StartProjectForm : Form, IStartProjectFormView
	{
		#region Public properties

		public Forms.IController Controller
		{
			get { return controller; }
			// Any controller that is not a StartProjectFormController throws InvalidCastException
			// here. Every handler reads controller, so it must be set before the form loads.
			set { controller = (StartProjectFormController)value; }
		}

		#endregion

		#region Private fields and controls

		private StartProjectFormController controller;
		/// <summary>
		/// Stays false until Load has set up the controls, and is cleared while a handler flips the
		/// other radio button, so those programmatic changes do not re-run the handlers.
		/// </summary>
		private bool processEvents;
		private RadioButton rbNewProject;
		private RadioButton rbExistingProject;
		private TextBox txtNewProject;
		private ListView lvExistingProjects;
		private Button btnOK;
		private ErrorProvider errorProvider;
		private ImageList imageList;
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Ctors

		public StartProjectForm()
		{
			// Необходим для поддержки конструктора форм Windows
			InitializeComponent();
			Icon = ImgResources.BrameVelChameleon;
		}

		#endregion

		#region Controls' event handlers

		private void StartProjectForm_Load(object sender, EventArgs e)
		{
			ProjectCollection prjCollection = TheApp.Instance.Projects;

			foreach (Project prj in prjCollection)
			{
				var lvItem = new ListViewItem(prj.Name);
				lvItem.Tag = prj;
				lvItem.ImageIndex = 0;
				lvExistingProjects.Items.Add(lvItem);
			}

			// New-project mode is used when it is asked for, or when inferring at start-up with no
			// projects to pick. For example, InferAtStartup with zero projects checks the
			// new-project button, disables the existing-project button and fills in a default
			// name. NewProject mode instead leaves the existing-project button enabled so the user
			// can switch.
			if (controller.StartAs == StartProjectFormController.StartMode.NewProject
				|| (controller.StartAs == StartProjectFormController.StartMode.InferAtStartup && prjCollection.Count == 0))
			{
				rbNewProject.Checked = true;
				rbExistingProject.Checked = false;
				rbExistingProject.Enabled = controller.StartAs == StartProjectFormController.StartMode.NewProject;
				lvExistingProjects.Enabled = false;

				if (controller.StartAs == StartProjectFormController.StartMode.InferAtStartup && prjCollection.Count == 0)
				{
					txtNewProject.Text = Strings.StartProjectMyFirstProject;
					btnOK.Enabled = txtNewProject.Text.Length > 0;
					txtNewProject.SelectAll();
				}
				// OK waits for a name that passes the check, as it does once the name is typed.
				string errorMessage;
				btnOK.Enabled = controller.IsValidPrjName(txtNewProject.Text, out errorMessage);

				txtNewProject.Focus();
				ActiveControl = txtNewProject;
			}

			else
			{
				rbNewProject.Checked = false;
				txtNewProject.Enabled = false;
				rbExistingProject.Checked = true;
			}

			processEvents = true;
		}

		private void rbNewProject_CheckedChanged(object sender, EventArgs e)
		{
			if (!processEvents)
				return;

			if (!rbNewProject.Checked)
				return;

			processEvents = false;
			rbExistingProject.Checked = false;
			txtNewProject.Enabled = true;
			txtNewProject.Focus();
			ActiveControl = txtNewProject;
			lvExistingProjects.Enabled = false;
			string errorMessage;
			// Re-checks the name already typed, so OK and the error icon match the text as soon as
			// the user switches back.
			bool tempBool = controller.IsValidPrjName(txtNewProject.Text, out errorMessage);
			btnOK.Enabled = tempBool;
			if (!tempBool)
			{
				errorProvider.SetError(txtNewProject, errorMessage);
			}
			else
			{
				errorProvider.SetError(txtNewProject, string.Empty);
			}
			processEvents = true;
		}

		private void rbExistingProject_CheckedChanged(object sender, EventArgs e)
		{
			if (!processEvents)
				return;

			if (!rbExistingProject.Checked)
				return;

			// The name box is no longer in use, so its error icon is cleared and OK waits for a
			// list selection.
			errorProvider.SetError(txtNewProject, string.Empty);

			processEvents = false;
			rbNewProject.Checked = false;
			txtNewProject.Enabled = false;
			lvExistingProjects.Enabled = true;
			btnOK.Enabled = false;
			processEvents = true;
		}

		private void txtNewProject_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Swallows keystrokes the helper rejects; with no helper set, every character is
			// accepted.
			if (controller.FsNameHelper != null)
				e.Handled = !controller.FsNameHelper.IsCharValidForDbName(e.KeyChar);
		}

		private void txtNewProject_TextChanged(object sender, EventArgs e)
		{
			if (!processEvents)
				return;

			string errorMessage;
			bool tempBool = controller.IsValidPrjName(txtNewProject.Text, out errorMessage);
			btnOK.Enabled = tempBool;
			if (!tempBool)
			{
				errorProvider.SetError(txtNewProject, errorMessage);
			}
			else
			{
				errorProvider.SetError(txtNewProject, string.Empty);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string prjName;
			if (rbNewProject.Checked)
			{
				prjName = txtNewProject.Text;
				controller.InsertProject(prjName);
			}
			else
			{
				// The list allows only one selection, so item 0 is the chosen project, whose Tag
				// holds the Project added in Load.
				prjName = ((Project)lvExistingProjects.SelectedItems[0].Tag).Name;
			}
			controller.ProjectName = prjName;
			DialogResult = DialogResult.OK;
		}

		private void txtNewProject_Validating(object sender, CancelEventArgs e)
		{
			if (!txtNewProject.Enabled)
				return;

			string errorMessage;
			string input = txtNewProject.Text;
			// Runs when focus leaves the enabled name box. An invalid name keeps focus there,
			// selects the whole text and shows the reason. The radio buttons and OK have
			// CausesValidation off, so clicking them does not trigger this check.
			if (!controller.IsValidPrjName(input,  out errorMessage))
			{
				e.Cancel = true;
				txtNewProject.Select(0, input.Length);
				errorProvider.SetError(txtNewProject, errorMessage);
			}
		}

		private void txtNewProject_Validated(object sender, EventArgs e)
		{
			errorProvider.SetError(txtNewProject, string.Empty);
			if (txtNewProject.Enabled) btnOK.Enabled = true;
		}

		private void lvExistingProjects_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!processEvents)
				return;

			btnOK.Enabled = lvExistingProjects.SelectedItems != null && lvExistingProjects.SelectedItems.Count > 0;
		}

		private void lvExistingProjects_Click(object sender, EventArgs e)
		{
			if (!processEvents)
				return;

			btnOK.Enabled = lvExistingProjects.SelectedItems != null && lvExistingProjects.SelectedItems.Count > 0;
		}

		private void lvExistingProjects_DoubleClick(object sender, EventArgs e)
		{
			if (!processEvents)
				return;
			
			// A double-click on a project acts as a press of OK.
			if (lvExistingProjects.SelectedItems != null && lvExistingProjects.SelectedItems.Count > 0)
				btnOK_Click(sender, e);
		}

		private void StartProjectForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a user close in InferAtStartup mode asks for confirmation. Closes in other
			// modes, or by the system, go through unasked.
			if (e.CloseReason != CloseReason.UserClosing)
				return;

			if (controller.StartAs != StartProjectFormController.StartMode.InferAtStartup)
				return;

			if (controller.StartAs == StartProjectFormController.StartMode.InferAtStartup
					&& MessageBox.Show(
							this,
							Strings.StartProjectMessageConfirmClosure, Strings.MessageTitleConfirmClosure
							,MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)==DialogResult.No)
						{
							// No is the default answer. Choosing it cancels the close, and the
							// non-public CloseReason is reset to None through reflection so this
							// cancelled attempt's reason is not left on the form.
							e.Cancel = true;
							PropertyInfo p = typeof(Form).GetProperty("CloseReason",
								BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty);
							p.SetValue(this, CloseReason.None, null);
						}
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartProjectForm));
			this.rbNewProject = new System.Windows.Forms.RadioButton();
			this.rbExistingProject = new System.Windows.Forms.RadioButton();
			this.txtNewProject = new System.Windows.Forms.TextBox();
			this.lvExistingProjects = new System.Windows.Forms.ListView();
			this.btnOK = new System.Windows.Forms.Button();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// rbNewProject
			// 
			resources.ApplyResources(this.rbNewProject, "rbNewProject");
			this.rbNewProject.CausesValidation = false;
			this.rbNewProject.Name = "rbNewProject";
			this.rbNewProject.TabStop = true;
			this.rbNewProject.UseVisualStyleBackColor = true;
			this.rbNewProject.CheckedChanged += new System.EventHandler(this.rbNewProject_CheckedChanged);
			// 
			// rbExistingProject
			// 
			resources.ApplyResources(this.rbExistingProject, "rbExistingProject");
			this.rbExistingProject.CausesValidation = false;
			this.rbExistingProject.Name = "rbExistingProject";
			this.rbExistingProject.TabStop = true;
			this.rbExistingProject.UseVisualStyleBackColor = true;
			this.rbExistingProject.CheckedChanged += new System.EventHandler(this.rbExistingProject_CheckedChanged);
			// 
			// txtNewProject
			// 
			resources.ApplyResources(this.txtNewProject, "txtNewProject");
			this.txtNewProject.Name = "txtNewProject";
			this.txtNewProject.TextChanged += new System.EventHandler(this.txtNewProject_TextChanged);
			this.txtNewProject.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNewProject_KeyPress);
			this.txtNewProject.Validating += new System.ComponentModel.CancelEventHandler(this.txtNewProject_Validating);
			this.txtNewProject.Validated += new System.EventHandler(this.txtNewProject_Validated);
			// 
			// lvExistingProjects
			// 
			resources.ApplyResources(this.lvExistingProjects, "lvExistingProjects");
			this.lvExistingProjects.MultiSelect = false;
			this.lvExistingProjects.Name = "lvExistingProjects";
			this.lvExistingProjects.SmallImageList = this.imageList;
			this.lvExistingProjects.UseCompatibleStateImageBehavior = false;
			this.lvExistingProjects.View = System.Windows.Forms.View.List;
			this.lvExistingProjects.SelectedIndexChanged += new System.EventHandler(this.lvExistingProjects_SelectedIndexChanged);
			this.lvExistingProjects.Click += new System.EventHandler(this.lvExistingProjects_Click);
			this.lvExistingProjects.DoubleClick += new System.EventHandler(this.lvExistingProjects_DoubleClick);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.CausesValidation = false;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "database.png");
			// 
			// StartProjectForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lvExistingProjects);
			this.Controls.Add(this.txtNewProject);
			this.Controls.Add(this.rbExistingProject);
			this.Controls.Add(this.rbNewProject);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartProjectForm";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StartProjectForm_FormClosing);
			this.Load += new System.EventHandler(this.StartProjectForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
