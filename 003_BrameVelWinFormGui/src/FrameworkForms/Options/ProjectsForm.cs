/*
 * Options page for projects: whether the last project opens at startup and the start page is
 * shown, where project files are kept (the default folder, or a folder of the user's choice where
 * the edition allows it), and whether exported sheets are offered for opening. The logic sits in
 * ProjectsFormController.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class ProjectsForm : Form, IProjectsFormView, IOptionsForm
    {
        private readonly ProjectsFormController controller;

        public ProjectsForm()
        {
            InitializeComponent();
            controller = new ProjectsFormController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.OnLoad();
        }

        private void btnProjectsFolderPath_Click(object sender, EventArgs e)
        {
            controller.btnProjectsFolderPath_Click();
        }

        private void radioCustomLocation_CheckedChanged(object sender, EventArgs e)
        {
            controller.radioCustomLocation_CheckedChanged();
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

        public bool RadioCustomLocationChecked
        {
            get { return radioCustomLocation.Checked; }
            set { radioCustomLocation.Checked = value; }
        }

        public bool RadioDefaultLocationChecked
        {
            get { return radioDefaultLocation.Checked; }
            set { radioDefaultLocation.Checked = value; }
        }

        public bool CheckOpenLastPrjChecked
        {
            get { return checkOpenLastPrj.Checked; }
            set { checkOpenLastPrj.Checked = value; }
        }

        public bool CheckShowStartWindowChecked
        {
            get { return checkShowStartWindow.Checked; }
            set { checkShowStartWindow.Checked = value; }
        }

        public bool GroupProjectsFolderEnabled
        {
            get { return groupProjectsFolder.Enabled; }
            set { groupProjectsFolder.Enabled = value; }
        }

        public bool RadioExportToSheetOfferToOpenAlwaysChecked
        {
            get { return radioOfferToOpenAlways.Checked; }
            set { radioOfferToOpenAlways.Checked = value; }
        }

        public bool RadioExportToSheetOfferToOpenNeverChecked
        {
            get { return radioOfferToOpenNever.Checked; }
            set { radioOfferToOpenNever.Checked = value; }
        }

        public bool RadioExportToSheetOfferToOpenAskChecked
        {
            get { return radioOfferToOpenAsk.Checked; }
            set { radioOfferToOpenAsk.Checked = value; }
        }

        public void ShowWarningMessageBox(string message, string title)
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public bool ShowFolderBrowserDialog(ref string projectsFolderPath)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = projectsFolderPath;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return false;
                projectsFolderPath = dialog.SelectedPath;
                return true;
            }
        }
    }
}
