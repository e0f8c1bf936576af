/*
 * Asks for the address of a page. OK is accepted only for an absolute http or https address,
 * which Uri then holds; anything else is flagged on the text box and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public partial class InsertUrlDialog : Form
    {
        public InsertUrlDialog()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
        }

        /// <summary>
        /// The address entered, set when the dialog closes with OK; null otherwise.
        /// </summary>
        public Uri Uri { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Uri uri;
            string text = txtUrl.Text.Trim();
            if (Uri.TryCreate(text, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Uri = uri;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            errorProvider.SetError(txtUrl, Strings.ValidationMessageInvalidUrl);
            txtUrl.SelectAll();
            txtUrl.Focus();
        }

        private void txtUrl_TextChanged(object sender, EventArgs e)
        {
            errorProvider.SetError(txtUrl, string.Empty);
        }
    }
}
