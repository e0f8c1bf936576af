namespace BrameVel.WinFormGui.Forms
{
    partial class GwtOAuthForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.browser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // browser
            // 
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.Name = "browser";
            this.browser.ScriptErrorsSuppressed = true;
            this.browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.browser_DocumentCompleted);
            // 
            // GwtOAuthForm
            // 
            this.ClientSize = new System.Drawing.Size(640, 600);
            this.Controls.Add(this.browser);
            this.MinimizeBox = false;
            this.Name = "GwtOAuthForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Google Search Console sign-in";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.WebBrowser browser;
    }
}
