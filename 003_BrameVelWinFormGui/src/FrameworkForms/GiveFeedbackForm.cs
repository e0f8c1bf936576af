/*
 * The feedback form: a message, and an optional e-mail for a reply. Sending is left to
 * GiveFeedbackFormController, which reports field errors and the outcome back through
 * IGiveFeedbackFormView.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public partial class GiveFeedbackForm : Form, IGiveFeedbackFormView
    {
        private readonly GiveFeedbackFormController controller;

        public GiveFeedbackForm()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
            controller = new GiveFeedbackFormController(this);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            controller.Send();
        }

        private void cbEmail_CheckedChanged(object sender, EventArgs e)
        {
            txtEMail.Enabled = cbEmail.Checked;
            if (!cbEmail.Checked)
                errorProvider.SetError(txtEMail, string.Empty);
        }

        public string EMailText
        {
            get { return txtEMail.Text; }
        }

        public bool EmailChecked
        {
            get { return cbEmail.Checked; }
        }

        public void EMailError(string message)
        {
            errorProvider.SetError(txtEMail, message);
        }

        public void EMailSelect(int start, int length)
        {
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
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
