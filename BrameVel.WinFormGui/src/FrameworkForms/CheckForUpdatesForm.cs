/*
 * The update check window: installed and offered version, a message, and a link to the download
 * page when there is something to download. CheckForUpdatesFormController fills it in when it
 * loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms
{
    /// <summary>
    /// CheckForUpdatesFormController drives this window. It reads and writes the labels through the
    /// view properties and calls back for the window handle, for closing and for a retry prompt.
    /// </summary>
    public class CheckForUpdatesForm : Form, ICheckForUpdatesFormView
    {
        private readonly CheckForUpdatesFormController controller;
        private readonly Label lblCurrentVersionCaption = new Label();
        private readonly Label lblCurrentVersion = new Label();
        private readonly Label lblUpdateVersionCaption = new Label();
        private readonly Label lblUpdateVersion = new Label();
        private readonly Label lblMessage = new Label();
        private readonly LinkLabel lnkDownloadPage = new LinkLabel();
        private readonly Button btnClose = new Button();

        public CheckForUpdatesForm()
        {
            InitializeComponent();
            controller = new CheckForUpdatesFormController(this);
        }

        public CheckForUpdatesFormController Controller
        {
            get { return controller; }
        }

        /// <summary>
        /// The controller starts its work on Shown rather than Load, so the window is already on
        /// screen. base.OnShown runs first, so Shown subscribers are notified before the controller
        /// begins.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            controller.OnLoad();
        }

        /// <summary>
        /// Reading Handle creates the native window if it does not exist yet.
        /// </summary>
        public IntPtr GetHandle()
        {
            return Handle;
        }

        public string CurrentVersionText
        {
            get { return lblCurrentVersion.Text; }
            set { lblCurrentVersion.Text = value; }
        }

        public string UpdateVersionText
        {
            get { return lblUpdateVersion.Text; }
            set { lblUpdateVersion.Text = value; }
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

        /// <summary>
        /// The link starts hidden in InitializeComponent and appears only when the controller sets
        /// this to true.
        /// </summary>
        public bool LinkDownloadPageVisible
        {
            get { return lnkDownloadPage.Visible; }
            set { lnkDownloadPage.Visible = value; }
        }

        public void CloseIt()
        {
            Close();
        }

        /// <summary>
        /// Returns true only when the user picks Retry; Cancel or closing the box returns false.
        /// The message box is owned by this form.
        /// </summary>
        public bool ShowRetryCancelMessageBox(string title, string message)
        {
            return MessageBox.Show(this, message, title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry;
        }

        /// <summary>
        /// Builds a fixed 420×200 layout. The Close button is both the accept and the cancel
        /// button, so Enter and Escape both close the form with DialogResult.Cancel. The download
        /// link calls the controller when clicked.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = Strings.CheckForUpdates;
            Icon = ImgResources.BrameVelChameleon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 200);

            lblCurrentVersionCaption.SetBounds(12, 12, 150, 20);
            lblCurrentVersionCaption.Text = "Installed version:";
            lblCurrentVersion.SetBounds(170, 12, 238, 20);
            lblUpdateVersionCaption.SetBounds(12, 36, 150, 20);
            lblUpdateVersionCaption.Text = "Available version:";
            lblUpdateVersion.SetBounds(170, 36, 238, 20);
            lblMessage.SetBounds(12, 64, 396, 64);
            lnkDownloadPage.SetBounds(12, 132, 396, 20);
            lnkDownloadPage.Visible = false;
            lnkDownloadPage.LinkClicked += (sender, e) => controller.OpenDownloadPage();
            btnClose.SetBounds(332, 164, 76, 26);
            btnClose.Text = Strings.Close;
            btnClose.DialogResult = DialogResult.Cancel;
            AcceptButton = btnClose;
            CancelButton = btnClose;

            Controls.AddRange(new Control[] { lblCurrentVersionCaption, lblCurrentVersion, lblUpdateVersionCaption, lblUpdateVersion, lblMessage, lnkDownloadPage, btnClose });
            ResumeLayout(false);
        }
    }
}
