/*
 * Collects the sitemap or robots.txt address, session name, thread and download-size limits and
 * HTTP credentials, acting as the view for CrawlSitemapFormController, which it creates and to
 * which it forwards its Load, link, text and button events. The controller reads and writes the
 * controls only through the ICrawlSitemapFormView members. The address is checked here, with
 * UrlHelper.GetUriFromAddressString, in both the Validating and the OK handlers. Authentication
 * settings live on the controller and are edited through a nested modal dialog. Callers reach the
 * controller through Controller, to hand in starting parameters before Load or to build the crawl
 * parameters afterwards.
 */
namespace BrameVel.WinFormGui.Forms
{
  using BrameVel.WinFormGui.Helpers;
  using BrameVel.WinFormGui.ObjectModel;
  using BrameVel.WinFormGui.Resources;
  using System;
  using System.ComponentModel;
  using System.Security.Permissions;
  using System.Windows.Forms;
  using ObjectModel;

  /// <summary>
  /// The form to get the parameters to crawl a sitemap.
  /// </summary>
  public partial class CrawlSitemapForm : Form, ICrawlSitemapFormView
  {
    /// <summary>
    /// Created once in the constructor; it owns the authentication settings and any starting
    /// parameters, so the form keeps none of its own.
    /// </summary>
    private CrawlSitemapFormController controller;


    /// <summary>
    /// Initializes a new instance of the <see cref="CrawlSitemapForm"/> class.
    /// </summary>
    public CrawlSitemapForm()
    {
      this.InitializeComponent();

      // Built after InitializeComponent so the controls exist; the controller only stores the view
      // here and fills the controls later, in CrawlSitemapForm_Load.
      this.controller = new CrawlSitemapFormController(this);

      ThemeManager.SetActionButtomTheme(this.btnOK, ThemeManager.CurrentTheme.ActionButton);
    }

    /// <summary>
    /// Handles the Load event of the CrawlSitemapForm control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void CrawlSitemapForm_Load(object sender, EventArgs e)
    {
      // Hides the options panel and sets the link text and the thread limit, then applies
      // parameters given through SetCrawlParameters before the form was shown.
      this.controller.CrawlSitemapForm_Load();
    }

    #region ICrawlSitemapFormView interface

    /// <summary>
    /// Gets or sets the value, in kb, for the nudMaxDownloadSize control.
    /// </summary>
    public int MaxDownloadSizeValue
    {
      // The designer gives this picker no decimal places, a range of 48 to 2048 in steps of 16 and
      // a start value of 512.
      get => (int)this.nudMaxDownloadSize.Value;
      set => this.nudMaxDownloadSize.Value = value;
    }

    /// <summary>
    /// Gets or sets the maximum limit for the <see cref="nudMaxThreads"/> control.
    /// </summary>
    public int MaxThreadsMaximum
    {
      // The designer starts this at 5, but the controller replaces it on load and on every address
      // change, each time before setting MaxThreadsValue.
      get => (int)this.nudMaxThreads.Maximum;
      set => this.nudMaxThreads.Maximum = value;
    }

    /// <summary>
    /// Gets or sets the value for the number of threads of the <see cref="nudMaxThreads"/> control.
    /// </summary>
    public int MaxThreadsValue
    {
      get => (int)this.nudMaxThreads.Value;
      set => this.nudMaxThreads.Value = value;
    }

    /// <summary>
    /// Gets or sets the value for the sitemap url.
    /// </summary>
    public string SitemapUrlText
    {
      get => this.txtSitemapUrl.Text;
      set => this.txtSitemapUrl.Text = value;
    }

    /// <summary>
    /// Gets or sets the session name.
    /// </summary>
    public string SessionNameText
    {
      get => this.txtSessionName.Text;
      set => this.txtSessionName.Text = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether <see cref="pnlMiddle" /> is visible.
    /// </summary>
    public bool MiddlePanelVisible
    {
      get => this.pnlMiddle.Visible;
      set => this.pnlMiddle.Visible = value;
    }

    /// <summary>
    /// Gets or sets the text for the <see cref="lnkCrawlOptions" /> control.
    /// </summary>
    public string LinkCrawlOptionsText
    {
      get => this.lnkCrawlOptions.Text;
      set => this.lnkCrawlOptions.Text = value;
    }

    /// <summary>
    /// Shows the Http authentication form.
    /// </summary>
    public void ShowHttpAuthenticationForm()
    {
      // The dialog starts from the controller's current settings, which are null until an earlier
      // dialog returned OK.
      using (var frm = new HttpAuthenticationForm() { HttpAuthParams = this.controller.HttpAuthParams })
      {
        frm.ShowDialog(this);
        // Only an OK result writes the edited settings back; any other close keeps the previous
        // ones.
        if (frm.DialogResult == DialogResult.OK)
          this.controller.HttpAuthParams = frm.HttpAuthParams;
      }
    }

    #endregion ICrawlSitemapFormView interface


    #region Event Handlers

    /// <summary>
    /// Handles the <see cref="Control.Validating" /> event for the
    /// <see cref="txtSitemapUrl" /> control.
    /// </summary>
    /// <remarks>
    /// Validates that at least a Uri can be obtained from the argument.
    /// </remarks>
    private void txtSitemapUrl_Validating(object sender, CancelEventArgs e)
    {
      var urlString = this.SitemapUrlText;

      // MiddleRight with a padding of -20 draws the error icon over the right end of the text box
      // instead of beside it.
      this.errorProvider.SetIconAlignment(this.txtSitemapUrl, ErrorIconAlignment.MiddleRight);
      this.errorProvider.SetIconPadding(this.txtSitemapUrl, -20);
      // A null Uri means the text can't be read as an address; cancelling the event keeps focus in
      // the box until it is corrected or validation is skipped.
      var uri = UrlHelper.GetUriFromAddressString(urlString);
      if (uri == null)
      {
        this.errorProvider.SetError(this.txtSitemapUrl, Strings.ValidationMessageInvalidUrl);
        e.Cancel = true;
        return;
      }

      // Clears an icon left by an earlier failed check.
      this.errorProvider.SetError(this.txtSitemapUrl, null);
    }

    /// <summary>
    /// Processes a command key.
    /// </summary>
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Escape fires the cancel button; turning off validation on the address box first stops an
      // invalid address from cancelling the focus change and holding the dialog open.
      if (keyData == Keys.Escape)
      {
        this.txtSitemapUrl.CausesValidation = false;
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Handles the <see cref="Control.Click" /> event for the
    /// <see cref="btnOK" /> control.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      var urlString = this.SitemapUrlText;

      // Repeats the Validating check because Enter can fire the accept button while focus is still
      // in the box, so Validating may not have run.
      var uri = UrlHelper.GetUriFromAddressString(urlString);
      if (uri == null)
      {
        this.errorProvider.SetIconAlignment(this.txtSitemapUrl, ErrorIconAlignment.MiddleRight);
        this.errorProvider.SetIconPadding(this.txtSitemapUrl, -20);
        this.errorProvider.SetError(this.txtSitemapUrl, Strings.ValidationMessageInvalidUrl);

        // On an invalid address the form's and the button's DialogResult become None and the method
        // returns without calling Close; the icon gets the same placement as in the Validating handler.
        this.DialogResult = DialogResult.None;
        this.btnOK.DialogResult = DialogResult.None;
        return;
      }

      // Restores OK, which an earlier invalid attempt may have set to None, then closes the
      // dialog.
      this.btnOK.DialogResult = DialogResult.OK;
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Handles the <see cref="Control.Click" /> event for the
    /// <see cref="btnHTTPAuth" /> control.
    /// </summary>
    private void btnHTTPAuth_Click(object sender, EventArgs e)
    {
      this.controller.btnHTTPAuth_Click();
    }

    /// <summary>
    /// Handles the <see cref="LinkLabel.LinkClicked" /> event for the
    /// <see cref="lnkCrawlOptions" /> control.
    /// </summary>
    private void lnkCrawlOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.controller.lnkCrawlOptions_LinkClicked();
    }

    /// <summary>
    /// Handles the <see cref="Control.TextChanged" /> event for the
    /// <see cref="txtSitemapUrl" /> control.
    /// </summary>
    private void txtSitemapUrl_TextChanged(object sender, EventArgs e)
    {
      this.controller.txtSitemapUrl_TextChanged();
    }

    #endregion Event Handlers

    /// <summary>
    /// Gives callers the controller that holds the authentication settings and builds the crawl
    /// parameters.
    /// </summary>
    public CrawlSitemapFormController Controller
    {
      get { return this.controller; }
    }
  }
}
