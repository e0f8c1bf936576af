/*
 * The update dialog: the installed and the latest version, a message and, when a release can be
 * downloaded, a link to the download page. Its controller checks for the release once the dialog
 * is shown.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public partial class CheckForUpdatesForm : Form, ICheckForUpdatesFormView
    {
        private readonly CheckForUpdatesFormController controller;

        public CheckForUpdatesForm()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
            controller = new CheckForUpdatesFormController(this);
        }

        public CheckForUpdatesFormController Controller
        {
            get { return controller; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Cursor = Cursors.WaitCursor;
            try
            {
                controller.OnFormShown();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void lnkDownloadPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            controller.LinkDownloadPageClicked();
        }

        public IntPtr GetHandle()
        {
            return Handle;
        }

        public string CurrentVersionText
        {
            get { return txtCurrentVersion.Text; }
            set { txtCurrentVersion.Text = value; }
        }

        public string UpdateVersionText
        {
            get { return txtUpdateVersion.Text; }
            set { txtUpdateVersion.Text = value; }
        }

        public string MessageText
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public string LinkDownloadPageText
        {
            get { return lnkDownloadPage.Text; }
            set { lnkDownloadPage.Text = value; }
        }

        public bool LinkDownloadPageVisible
        {
            get { return lnkDownloadPage.Visible; }
            set { lnkDownloadPage.Visible = value; }
        }

        public void CloseIt()
        {
            Close();
        }

        public bool ShowRetryCancelMessageBox(string title, string message)
        {
            return MessageBox.Show(this, message, title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry;
        }
    }
}
