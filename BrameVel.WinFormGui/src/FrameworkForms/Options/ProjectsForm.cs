/*
 * Options page for projects: whether the last project and the start page open at startup, where
 * the project databases are kept (the default folder or one the user picks), and whether an export
 * to a spreadsheet offers to open it. ProjectsFormController loads and saves the values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Each control's state is exposed as a property that ProjectsFormController reads and sets in
    /// OnLoad and UpdateState. The custom-folder radio button and the browse button call controller
    /// handlers, and message boxes and the folder dialog open through the view methods.
    /// </summary>
    public class ProjectsForm : Form, IProjectsFormView, IOptionsForm
    {
        private readonly ProjectsFormController controller;
        private readonly CheckBox chkOpenLastPrj = new CheckBox();
        private readonly CheckBox chkShowStartWindow = new CheckBox();
        private readonly GroupBox grpProjectsFolder = new GroupBox();
        private readonly RadioButton rbDefaultLocation = new RadioButton();
        private readonly RadioButton rbCustomLocation = new RadioButton();
        private readonly TextBox txtProjectsFolderPath = new TextBox();
        private readonly Button btnProjectsFolderPath = new Button();
        private readonly GroupBox grpExportToSheet = new GroupBox();
        private readonly RadioButton rbOpenAlways = new RadioButton();
        private readonly RadioButton rbOpenNever = new RadioButton();
        private readonly RadioButton rbOpenAsk = new RadioButton();

        public ProjectsForm()
        {
            InitializeComponent();
            // The handlers wired in InitializeComponent read this field when an event fires, not
            // when they are wired, so they reach the controller made here.
            controller = new ProjectsFormController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // No design-mode check is made, so the controller loads on every load of the form.
            controller.OnLoad();
        }

        public bool IsDirty
        {
            get { return controller.IsDirty; }
        }

        public void UpdateState(AppState appState)
        {
            controller.UpdateState(appState);
        }

        public string ProjectsFolderPathText
        {
            get { return txtProjectsFolderPath.Text; }
            set { txtProjectsFolderPath.Text = value; }
        }

        /// <summary>
        /// Both folder radio buttons sit in grpProjectsFolder, so checking one clears the other.
        /// </summary>
        public bool RadioCustomLocationChecked
        {
            get { return rbCustomLocation.Checked; }
            set { rbCustomLocation.Checked = value; }
        }

        public bool RadioDefaultLocationChecked
        {
            get { return rbDefaultLocation.Checked; }
            set { rbDefaultLocation.Checked = value; }
        }

        public bool CheckOpenLastPrjChecked
        {
            get { return chkOpenLastPrj.Checked; }
            set { chkOpenLastPrj.Checked = value; }
        }

        public bool CheckShowStartWindowChecked
        {
            get { return chkShowStartWindow.Checked; }
            set { chkShowStartWindow.Checked = value; }
        }

        /// <summary>
        /// Disabling the group box also disables its two radio buttons, the path box and the browse
        /// button.
        /// </summary>
        public bool GroupProjectsFolderEnabled
        {
            get { return grpProjectsFolder.Enabled; }
            set { grpProjectsFolder.Enabled = value; }
        }

        /// <summary>
        /// The three export radio buttons share grpExportToSheet, so checking one clears the other
        /// two.
        /// </summary>
        public bool RadioExportToSheetOfferToOpenAlwaysChecked
        {
            get { return rbOpenAlways.Checked; }
            set { rbOpenAlways.Checked = value; }
        }

        public bool RadioExportToSheetOfferToOpenNeverChecked
        {
            get { return rbOpenNever.Checked; }
            set { rbOpenNever.Checked = value; }
        }

        public bool RadioExportToSheetOfferToOpenAskChecked
        {
            get { return rbOpenAsk.Checked; }
            set { rbOpenAsk.Checked = value; }
        }

        public void ShowWarningMessageBox(string message, string title)
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The path passed in is the dialog's starting folder. It is replaced only on OK, which
        /// returns true; on cancel the method returns false and the path stays as passed. The
        /// dialog is disposed on both paths.
        /// </summary>
        public bool ShowFolderBrowserDialog(ref string projectsFolderPath)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = projectsFolderPath })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return false;
                projectsFolderPath = dialog.SelectedPath;
                return true;
            }
        }

        /// <summary>
        /// CheckedChanged fires when the custom-folder button is checked and when it is unchecked,
        /// so the controller's handler runs whichever folder option the user picks.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Projects";
            ClientSize = new Size(460, 300);

            chkOpenLastPrj.SetBounds(12, 12, 430, 22);
            chkOpenLastPrj.Text = "Open the last project at startup";
            chkShowStartWindow.SetBounds(12, 38, 430, 22);
            chkShowStartWindow.Text = "Show the start page at startup";

            grpProjectsFolder.SetBounds(12, 68, 436, 100);
            grpProjectsFolder.Text = "Projects folder";
            rbDefaultLocation.SetBounds(10, 20, 400, 22);
            rbDefaultLocation.Text = "Default folder";
            rbCustomLocation.SetBounds(10, 44, 400, 22);
            rbCustomLocation.Text = "This folder:";
            rbCustomLocation.CheckedChanged += (sender, e) => controller.radioCustomLocation_CheckedChanged();
            txtProjectsFolderPath.SetBounds(28, 70, 360, 22);
            btnProjectsFolderPath.SetBounds(394, 69, 32, 24);
            btnProjectsFolderPath.Text = "...";
            btnProjectsFolderPath.Click += (sender, e) => controller.btnProjectsFolderPath_Click();
            grpProjectsFolder.Controls.AddRange(new Control[] { rbDefaultLocation, rbCustomLocation, txtProjectsFolderPath, btnProjectsFolderPath });

            grpExportToSheet.SetBounds(12, 176, 436, 100);
            grpExportToSheet.Text = "After an export to a spreadsheet, open it";
            rbOpenAlways.SetBounds(10, 20, 400, 22);
            rbOpenAlways.Text = "Always";
            rbOpenNever.SetBounds(10, 44, 400, 22);
            rbOpenNever.Text = "Never";
            rbOpenAsk.SetBounds(10, 68, 400, 22);
            rbOpenAsk.Text = "Ask";
            grpExportToSheet.Controls.AddRange(new Control[] { rbOpenAlways, rbOpenNever, rbOpenAsk });

            Controls.AddRange(new Control[] { chkOpenLastPrj, chkShowStartWindow, grpProjectsFolder, grpExportToSheet });
            ResumeLayout(false);
        }
    }
}
