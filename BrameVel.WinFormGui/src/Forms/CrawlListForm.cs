/*
 * The URL-list crawl dialog. URLs are added from the clipboard or from a CSV export (the format is
 * picked from a menu and checked in the CSV importer), merged into the grid by
 * CrawlListFormController, and crawled with the options below the grid: a destination domain the
 * links must point to, threads, session name and the robots.txt handling. Ignoring robots.txt is
 * offered only when every listed site is administered. OK validates through the controller, which
 * then holds the URL list for GetCrawlParameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL.CSV;
using BrameVel.BL.UrlImport;
using BrameVel.Spider;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public partial class CrawlListForm : Form, ICrawlListFormView
    {
        /// <summary>
        /// Created in the constructor with this form as its view; every button, the validation
        /// handler and GetCrawlParameters go through it.
        /// </summary>
        private readonly CrawlListFormController controller;
        /// <summary>
        /// Holds the list bound to the grid. It starts empty, SetData replaces it with the merged
        /// list, and btnClear replaces it with a new empty list. GetUrlList hands this same
        /// instance to the controller.
        /// </summary>
        private List<UrlDescriptor> urls = new List<UrlDescriptor>();

        public CrawlListForm()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
            gridUrls.AutoGenerateColumns = false;
            // Must follow InitializeComponent, because the controller's constructor reads the
            // progress bar's controller through GetTextProgressBarView.
            controller = new CrawlListFormController(this);
            // Maximum is set before Value, because NumericUpDown throws when Value is set above
            // the current Maximum. The thread count therefore starts at the top of the scale.
            nudMaxThreads.Maximum = controller.MaxThreadsMaxScale;
            nudMaxThreads.Value = controller.MaxThreadsMaxScale;
        }

        public CrawlingSessionParameters GetCrawlParameters()
        {
            return controller.GetCrawlParameters();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.Load();
            // Runs once the controller has filled the import menu. The list is still empty at this
            // point, so the ignore-robots box starts disabled and unchecked.
            UpdateIgnoreDisallow();
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            controller.AddFromClipboard();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Using the button's height as the vertical offset drops the provider menu directly
            // below the button.
            menuImport.Show(btnImport, 0, btnImport.Height);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Only the form's list is replaced here. Unbinding the grid, blanking the count and
            // refreshing the checkbox bring the rest of the dialog back to the empty state.
            urls = new List<UrlDescriptor>();
            gridUrls.DataSource = null;
            lblCount.Text = string.Empty;
            UpdateIgnoreDisallow();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The controller's true or false result is not used here. On failure the controller
            // has already shown the error, and on success it calls CloseDialog itself.
            controller.btnOK_Click();
        }

        private void chkDestinationDomain_CheckedChanged(object sender, EventArgs e)
        {
            controller.ChkDestinationDomain_CheckedChanged(chkDestinationDomain.Checked);
        }

        private void txtDestinationDomain_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling keeps focus in the text box. The controller returns true only for
            // non-empty text that does not parse as an address.
            e.Cancel = controller.TxtDestinationDomain_Validating();
        }

        /// <summary>
        /// Robots.txt may be ignored only on administered sites, so the box is usable only when the
        /// list holds nothing else.
        /// </summary>
        private void UpdateIgnoreDisallow()
        {
            // The Count check is needed because All returns true for an empty list. For example,
            // two administered sites plus one other site leave the box disabled.
            chkIgnoreDisallow.Enabled = urls.Count > 0 && urls.All(u => AdmSiteHelper.IsAdmSite(u.Url));
            // Unchecking a disabled box keeps a stale tick from reaching ChkIgnoreDisallowChecked
            // and, through it, the crawl parameters.
            if (!chkIgnoreDisallow.Enabled)
                chkIgnoreDisallow.Checked = false;
        }

        #region ICrawlListFormView Members

        public ITextProgressBarView GetTextProgressBarView()
        {
            return pbLoad;
        }

        public void SetContextMenu(List<LinksCsvDescriptor> providers)
        {
            menuImport.Items.Clear();
            foreach (LinksCsvDescriptor provider in providers)
            {
                // The local copy gives each menu item's handler its own provider, which the
                // controller then uses as the format for that import.
                LinksCsvDescriptor descriptor = provider;
                menuImport.Items.Add(descriptor.Name, null, (s, e) => controller.AddFromCvsFile(descriptor));
            }
        }

        public string TextBoxDestinationDomainText
        {
            // Returns the same trimmed text as TxtDestinationDomainText. The controller's OK check
            // reads this one, while its validation and GetCrawlParameters read the other.
            get { return txtDestinationDomain.Text.Trim(); }
        }

        public bool TxtDestinationDomainEnabled
        {
            get { return txtDestinationDomain.Enabled; }
            set { txtDestinationDomain.Enabled = value; }
        }

        public void DestinationDomainError(int padding, string message, bool focus = false)
        {
            // The controller passes -20 when it shows an error and 0 when it clears one. A null
            // message becomes empty, which removes the error icon.
            errorProvider.SetIconPadding(txtDestinationDomain, padding);
            errorProvider.SetError(txtDestinationDomain, message ?? string.Empty);
            // Only the OK path asks for focus. It puts the user back in the field with the bad
            // address selected.
            if (focus)
            {
                txtDestinationDomain.Focus();
                txtDestinationDomain.SelectAll();
            }
        }

        public IEnumerable<UrlDescriptor> GetUrlList()
        {
            // Returns the live list rather than a copy; the controller merges new imports against
            // it.
            return urls;
        }

        public void GridUrlsError(string message)
        {
            // ResetGridUrlsError clears this error after each import the controller finishes
            // processing.
            errorProvider.SetError(gridUrls, message);
        }

        public void ResetGridUrlsError()
        {
            errorProvider.SetError(gridUrls, string.Empty);
        }

        public void CloseDialog()
        {
            // DialogResult is set before Close so the caller sees OK and can then read
            // GetCrawlParameters.
            DialogResult = DialogResult.OK;
            Close();
        }

        public string GetFromClipboard()
        {
            // A null return makes the controller's paste return before any import thread is
            // started.
            return Clipboard.ContainsText() ? Clipboard.GetText() : null;
        }

        public void ShowProgress()
        {
            pbLoad.Visible = true;
        }

        public void HideProgress()
        {
            pbLoad.Visible = false;
        }

        public bool IsFormAvailable
        {
            // The import thread checks this before posting its result, since BeginInvoke fails on
            // a form that is disposed or has no handle.
            get { return !IsDisposed && !Disposing && IsHandleCreated; }
        }

        public void InvokeAction(Action action)
        {
            // BeginInvoke queues the action on the UI thread without waiting for it, so the worker
            // thread can finish straight away.
            BeginInvoke(action);
        }

        /// <summary>
        /// Called from the import thread too, so the change is moved to the UI thread.
        /// </summary>
        public void SetControlsEnabled(bool enabled)
        {
            // When called off the UI thread, the method re-posts itself. If the form is no longer
            // available, the request is simply dropped.
            if (InvokeRequired)
            {
                if (IsFormAvailable)
                    BeginInvoke(new Action<bool>(SetControlsEnabled), enabled);
                return;
            }
            // Disabling the options group turns off every option inside it at once.
            btnPaste.Enabled = btnImport.Enabled = btnClear.Enabled = btnOK.Enabled = grpOptions.Enabled = enabled;
        }

        public void SetData(UrlsMergeResults mergeResults)
        {
            // The grid is rebound to the merged list, and the label reads, for example, "120 URLs,
            // 8 hosts, 5 domains". The checkbox is then refreshed because the set of sites may
            // have changed.
            urls = mergeResults.MergedList;
            gridUrls.DataSource = urls;
            lblCount.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} URLs, {1} hosts, {2} domains",
                urls.Count, mergeResults.HostsList.Count, mergeResults.DomainsList.Count);
            UpdateIgnoreDisallow();
        }

        public void ShowInfoMessageBox(string message)
        {
            MessageBox.Show(this, message, Strings.MessageTitleInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowWarningMessageBox(string message)
        {
            MessageBox.Show(this, message, Strings.MessageTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public bool ChkDestinationDomainChecked
        {
            get { return chkDestinationDomain.Checked; }
        }

        public string TxtDestinationDomainText
        {
            get { return txtDestinationDomain.Text.Trim(); }
        }

        public int NudMaxThreadsValue
        {
            get { return (int)nudMaxThreads.Value; }
        }

        public string TxtSessionNameText
        {
            get { return txtSessionName.Text; }
        }

        public bool ChkDownloadNon200ContentsChecked
        {
            get { return chkDownloadNon200Contents.Checked; }
        }

        public bool ChkIgnoreDisallowChecked
        {
            get { return chkIgnoreDisallow.Checked; }
        }

        public bool ChkTreatRobotsTxt4xxAs404Checked
        {
            get { return chkTreatRobotsTxt4xxAs404.Checked; }
        }

        public bool ChkTreatRobotsTxtRed2RootAs404Checked
        {
            get { return chkTreatRobotsTxtRed2RootAs404.Checked; }
        }

        public bool ChkTreatRobotsTxtRedCrossAs404Checked
        {
            get { return chkTreatRobotsTxtRedCrossAs404.Checked; }
        }

        public string OpenCvsFileDialog()
        {
            using (var dialog = new OpenFileDialog())
            {
                // Each filter is a description and pattern pair, so the second entry offers every
                // file.
                dialog.Filter = "CSV / TXT (*.csv;*.txt)|*.csv;*.txt|*.*|*.*";
                dialog.Title = Strings.CrawlUrlListTitleImportFromCsv;
                // A null return on cancel makes the controller's CSV import stop before anything
                // is read.
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Lets the user check the chosen format against the file; null when the importer is
        /// cancelled.
        /// </summary>
        public List<CsvRow> GetCsvUrls(string filePath, ref LinksCsvDescriptor csvDescriptor)
        {
            // The using block disposes the importer dialog only after the chosen format and its
            // rows have been read from it.
            using (var importer = new CsvUrlImporterForm())
            {
                importer.FilePath = filePath;
                importer.CsvDescriptor = csvDescriptor;
                if (importer.ShowDialog(this) != DialogResult.OK)
                    return null;
                // The user may pick a different format in the importer, so the caller's descriptor
                // is replaced through the ref argument.
                csvDescriptor = importer.GetSelectedItem();
                return importer.CsvRows;
            }
        }

        #endregion
    }
}
