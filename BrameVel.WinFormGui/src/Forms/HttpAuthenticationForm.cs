/*
 * Edits the HTTP login settings of a crawl or a site check in a dialog around an HttpAuthPanel.
 * HttpAuthParams fills the panel when set (the panel's controller applies the edition's HTTP
 * authentication limit) and, after OK, holds what the user entered; OK is refused while the panel
 * reports a problem.
 */
using System;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Forms
{
    public partial class HttpAuthenticationForm : Form
    {
        private HttpAuthParams httpAuthParams;

        public HttpAuthenticationForm()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
        }

        public HttpAuthParams HttpAuthParams
        {
            get { return httpAuthParams; }
            set
            {
                httpAuthParams = value;
                httpAuthPanel.Controller.SetCrawlParametersInUI(value);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!httpAuthPanel.ValidateUI())
                return;
            httpAuthParams = httpAuthPanel.Controller.GetAuthParams();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
