/*
 * Tells the user that the project holds no crawl session yet and offers to start one: OK answers
 * "start a new crawl", Cancel leaves things as they are.
 */
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public class NoSessionsDialog : Form, INoSessionsDialogView
    {
        private readonly NoSessionsDialogController controller;
        private readonly Label lblMessage = new Label();
        private readonly Button btnNewCrawl = new Button();
        private readonly Button btnCancel = new Button();

        public NoSessionsDialog()
        {
            InitializeComponent();
            // The controller is created after InitializeComponent, so it receives a view whose
            // controls already exist.
            controller = new NoSessionsDialogController(this);
        }

        /// <summary>
        /// Each button carries a DialogResult and is set as AcceptButton or CancelButton, so when
        /// the dialog is shown modally, Enter or New crawl returns OK and Esc or Cancel returns
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = Strings.MessageTitleInformation;
            Icon = ImgResources.BrameVelChameleon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 120);

            lblMessage.SetBounds(12, 12, 356, 60);
            lblMessage.Text = "This project holds no crawl session yet. Do you want to start a new crawl?";

            btnNewCrawl.SetBounds(176, 84, 110, 26);
            btnNewCrawl.Text = "New crawl";
            btnNewCrawl.DialogResult = DialogResult.OK;
            btnCancel.SetBounds(292, 84, 76, 26);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnNewCrawl;
            CancelButton = btnCancel;

            Controls.AddRange(new Control[] { lblMessage, btnNewCrawl, btnCancel });
            ResumeLayout(false);
        }
    }
}
