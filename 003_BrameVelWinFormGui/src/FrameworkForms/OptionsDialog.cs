/*
 * The Preferences dialog: the list of options pages on the left and the chosen page on the right.
 * Each page is a form shown inside the dialog; OptionsDialogController creates them through this
 * view and, on OK, writes the changed ones into the application state. InitialForm names the page
 * to open first.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.FrameworkForms.Options;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public partial class OptionsDialog : Form, IOptionsDialogView
    {
        private readonly OptionsDialogController controller;
        private Form currentPage;
        private bool perfSuggRemoved;

        public OptionsDialog()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
            controller = new OptionsDialogController(this);
        }

        public OptionsDialogController.PnlForms InitialForm { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (OptionsDialogController.PnlForms key in Enum.GetValues(typeof(OptionsDialogController.PnlForms)))
            {
                if (key == OptionsDialogController.PnlForms.ThresholdsPerfSugg && perfSuggRemoved)
                    continue;
                IOptionsForm page = controller.GetPage(key);
                lstPages.Items.Add(new PageItem(page));
                if (key == InitialForm)
                    lstPages.SelectedIndex = lstPages.Items.Count - 1;
            }
            if (lstPages.SelectedIndex < 0 && lstPages.Items.Count > 0)
                lstPages.SelectedIndex = 0;
        }

        private void lstPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = lstPages.SelectedItem as PageItem;
            if (item == null) return;
            var page = (Form)item.Page;
            if (page == currentPage) return;
            if (currentPage != null)
                currentPage.Hide();
            if (page.Parent == null)
            {
                page.TopLevel = false;
                page.FormBorderStyle = FormBorderStyle.None;
                page.Dock = DockStyle.Fill;
                pnlPage.Controls.Add(page);
            }
            page.Show();
            currentPage = page;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (controller.IsDirty)
                controller.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            controller.Dispose();
        }

        /// <summary>
        /// Leaves the performance thresholds page out of the list.
        /// </summary>
        public void RemoveLaunchPerfSugg()
        {
            perfSuggRemoved = true;
        }

        public IOptionsForm GetProjectsForm() { return new ProjectsForm(); }
        public IOptionsForm GetRecentUrlsForm() { return new RecentUrlsForm(); }
        public IOptionsForm GetScreenshotOptionsForm() { return new ScreenshotOptionsForm(); }
        public IOptionsForm GetIgnoreParametersForm() { return new IgnoreParametersForm(); }
        public IOptionsForm GetIgnoreExtensionsForm() { return new IgnoreExtensionsForm(); }
        public IOptionsForm GetInterractiveCrawlViewForm() { return new InterractiveCrawlViewForm(); }
        public IOptionsForm GetCredentialsForm() { return new CredentialsForm(); }
        public IOptionsForm GetGAPIIntegrationForm() { return new GAPIIntegrationForm(); }
        public IOptionsForm GetThresholdsHtmlSuggForm() { return new ThresholdsHtmlSuggForm(); }
        public IOptionsForm GetThresholdsUrlSuggForm() { return new ThresholdsUrlSuggForm(); }
        public IOptionsForm GetThresholdsPerfSuggForm() { return new ThresholdsPerfSuggForm(); }
        public IOptionsForm GetGridCustomizationForm() { return new GridCustomizationForm(); }
        public IOptionsForm GetTelemetryForm() { return new TelemetryForm(); }
        public IOptionsForm GetHelpPreferencesForm() { return new HelpPreferencesForm(); }
        public IOptionsForm GetProxySettingsOptionsForm() { return new ProxySettingsPage(); }
        public IOptionsForm GetMozscapeOptionsForm() { return new MozscapePage(); }
        public IOptionsForm GetBwtOptionsForm() { return new BwtApiKeyForm(); }

        /// <summary>
        /// These two pages have the members of an options page without naming the interface.
        /// </summary>
        private class ProxySettingsPage : ProxySettingsOptionsForm, IOptionsForm { }

        private class MozscapePage : MozscapeOptionsForm, IOptionsForm { }

        /// <summary>
        /// A list entry showing the page's title.
        /// </summary>
        private class PageItem
        {
            public PageItem(IOptionsForm page)
            {
                Page = page;
            }

            public IOptionsForm Page { get; private set; }

            public override string ToString()
            {
                return Page.Text;
            }
        }
    }
}
