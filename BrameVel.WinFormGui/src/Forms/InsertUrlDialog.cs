/*
 * Asks for the address of a page. OK is offered only for an absolute http or https address; an
 * address typed without a scheme is taken as http.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Forms
{
    public class InsertUrlDialog : Form
    {
        private readonly Label lblUrl = new Label();
        private readonly TextBox txtUrl = new TextBox();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();

        public InsertUrlDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The address typed, or null when it is not a web address.
        /// </summary>
        public Uri Uri
        {
            get
            {
                string text = txtUrl.Text.Trim();
                if (text.Length == 0)
                    return null;
                if (!text.Contains("://"))
                    text = Uri.UriSchemeHttp + "://" + text;
                Uri uri;
                if (!Uri.TryCreate(text, UriKind.Absolute, out uri))
                    return null;
                // Only http and https pass. An ftp or file address returns null, and the
                // TextChanged handler then leaves OK disabled.
                return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps ? uri : null;
            }
        }

        /// <summary>
        /// OK starts disabled, and only the TextChanged handler enables it, so it stays off until a
        /// valid address is typed.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Page address";
            Icon = ImgResources.BrameVelChameleon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 100);

            lblUrl.SetBounds(12, 14, 60, 20);
            lblUrl.Text = "URL:";
            txtUrl.SetBounds(76, 12, 372, 22);
            txtUrl.TextChanged += (sender, e) => btnOk.Enabled = Uri != null;
            btnOk.SetBounds(288, 62, 76, 26);
            btnOk.Text = "OK";
            btnOk.Enabled = false;
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.SetBounds(372, 62, 76, 26);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            Controls.AddRange(new Control[] { lblUrl, txtUrl, btnOk, btnCancel });
            ResumeLayout(false);
        }
    }
}
