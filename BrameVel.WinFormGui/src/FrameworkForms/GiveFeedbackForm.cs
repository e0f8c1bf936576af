/*
 * The feedback window: a message to the program's makers and, when an answer is wanted, the
 * address to answer to. GiveFeedbackFormController checks and sends it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.FrameworkForms
{
    /// <summary>
    /// Only passes control values in and out, and the Send button hands all checking and sending to
    /// the controller. The errors it shows are cleared by the control handlers wired up in
    /// InitializeComponent.
    /// </summary>
    public class GiveFeedbackForm : Form, IGiveFeedbackFormView
    {
        private readonly GiveFeedbackFormController controller;
        private readonly Label lblDescription = new Label();
        private readonly TextBox txtDescription = new TextBox();
        private readonly CheckBox chkEMail = new CheckBox();
        private readonly TextBox txtEMail = new TextBox();
        private readonly Button btnSend = new Button();
        private readonly Button btnCancel = new Button();
        private readonly ErrorProvider errorProvider = new ErrorProvider();

        public GiveFeedbackForm()
        {
            InitializeComponent();
            // The controller is created after InitializeComponent. The Send click lambda reads the
            // field only when clicked, so by then it is always set.
            controller = new GiveFeedbackFormController(this);
        }

        public string EMailText
        {
            get { return txtEMail.Text; }
        }

        public bool EmailChecked
        {
            get { return chkEMail.Checked; }
        }

        /// <summary>
        /// The error is cleared when the box's text changes or when the answer checkbox is toggled,
        /// because those handlers set an empty error.
        /// </summary>
        public void EMailError(string message)
        {
            errorProvider.SetError(txtEMail, message);
        }

        public void EMailSelect(int start, int length)
        {
            // Focus comes first, so the selection shows in the box the user will type into.
            txtEMail.Focus();
            txtEMail.Select(start, length);
        }

        public string DescriptionText
        {
            get { return txtDescription.Text; }
        }

        public void DescriptionError(string message)
        {
            errorProvider.SetError(txtDescription, message);
        }

        public bool ShowMessageBoxTryCancel(string message, string title)
        {
            // Returns true only for Retry. Any other answer, including closing the box, returns
            // false.
            return MessageBox.Show(this, message, title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry;
        }

        public void ShowMessageBoxWarning(string message, string title)
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void ShowMessageBoxError(string message, string title)
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowMessageBoxInfo(string message, string title)
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void CloseForm()
        {
            // A result of OK marks a sent message for the caller of ShowDialog. The Cancel button
            // ends the dialog with Cancel through its own DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The address box starts disabled and follows the checkbox, so an address can only be
        /// typed while an answer is wanted.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Send feedback";
            Icon = ImgResources.BrameVelChameleon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 300);

            lblDescription.SetBounds(12, 12, 430, 20);
            lblDescription.Text = "Your message:";
            txtDescription.SetBounds(12, 36, 420, 170);
            txtDescription.Multiline = true;
            txtDescription.ScrollBars = ScrollBars.Vertical;
            txtDescription.TextChanged += (sender, e) => errorProvider.SetError(txtDescription, string.Empty);
            chkEMail.SetBounds(12, 214, 200, 22);
            chkEMail.Text = "Answer me at this address:";
            chkEMail.CheckedChanged += (sender, e) => { txtEMail.Enabled = chkEMail.Checked; errorProvider.SetError(txtEMail, string.Empty); };
            txtEMail.SetBounds(216, 214, 216, 22);
            txtEMail.Enabled = false;
            txtEMail.TextChanged += (sender, e) => errorProvider.SetError(txtEMail, string.Empty);
            btnSend.SetBounds(272, 262, 80, 26);
            btnSend.Text = "Send";
            btnSend.Click += (sender, e) => controller.Send();
            btnCancel.SetBounds(360, 262, 80, 26);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnSend;
            CancelButton = btnCancel;

            Controls.AddRange(new Control[] { lblDescription, txtDescription, chkEMail, txtEMail, btnSend, btnCancel });
            ResumeLayout(false);
        }
    }
}
