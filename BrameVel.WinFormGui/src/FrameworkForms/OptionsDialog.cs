/*
 * The options dialog: a tree of option pages, grouped into crawler, API account and suggestion
 * threshold pages, beside the page chosen. InitialForm names the page that opens first. OK saves
 * every changed page through OptionsDialogController; Cancel drops the changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.FrameworkForms.Options;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms
{
    /// <summary>
    /// Shows a tree of page names on the left and hosts the chosen page, an embedded child form, in
    /// the panel on the right. The controller creates each page the first time it is asked for,
    /// through the Get…Form methods below, and keeps it until the dialog closes.
    /// </summary>
    public class OptionsDialog : Form, IOptionsDialogView
    {
        private readonly OptionsDialogController controller;
        private readonly TreeView treePages = new TreeView();
        private readonly Panel pnlPage = new Panel();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();
        /// <summary>
        /// Read only while OnLoad builds the tree; it is cleared when the controller's constructor
        /// calls RemoveLaunchPerfSugg.
        /// </summary>
        private bool offerPerfSugg = true;

        public OptionsDialog()
        {
            InitializeComponent();
            // The controller's constructor may call RemoveLaunchPerfSugg, so it must run here,
            // before OnLoad reads offerPerfSugg.
            controller = new OptionsDialogController(this);
        }

        /// <summary>
        /// The page shown when the dialog opens.
        /// </summary>
        public OptionsDialogController.PnlForms InitialForm { get; set; }

        /// <summary>
        /// Each AddNode asks the controller for its page to read the page's Text, so every offered
        /// page is created here. A page's own Load runs only when ShowPage first shows it, so pages
        /// never selected keep their stored values. Group nodes are added as plain text with no
        /// Tag.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AddNode(treePages.Nodes, OptionsDialogController.PnlForms.Projects);
            AddNode(treePages.Nodes, OptionsDialogController.PnlForms.RecentUrls);
            AddNode(treePages.Nodes, OptionsDialogController.PnlForms.ScreenshotOptions);
            TreeNode crawler = treePages.Nodes.Add(Strings.OptionsDialogCrawler);
            AddNode(crawler.Nodes, OptionsDialogController.PnlForms.IgnoreParameters);
            AddNode(crawler.Nodes, OptionsDialogController.PnlForms.IgnoreExtensions);
            AddNode(crawler.Nodes, OptionsDialogController.PnlForms.InterractiveCrawlView);
            AddNode(crawler.Nodes, OptionsDialogController.PnlForms.ProxySettings);
            TreeNode accounts = treePages.Nodes.Add(Strings.OptionsDialogApiAccounts);
            AddNode(accounts.Nodes, OptionsDialogController.PnlForms.Credentials);
            AddNode(accounts.Nodes, OptionsDialogController.PnlForms.GAPIIntegration);
            AddNode(accounts.Nodes, OptionsDialogController.PnlForms.Mozscape);
            AddNode(accounts.Nodes, OptionsDialogController.PnlForms.BwtKey);
            TreeNode thresholds = treePages.Nodes.Add(Strings.OptionsDialogSuggestionsThresholds);
            AddNode(thresholds.Nodes, OptionsDialogController.PnlForms.ThresholdsHtmlSugg);
            AddNode(thresholds.Nodes, OptionsDialogController.PnlForms.ThresholdsUrlSugg);
            if (offerPerfSugg)
                AddNode(thresholds.Nodes, OptionsDialogController.PnlForms.ThresholdsPerfSugg);
            AddNode(treePages.Nodes, OptionsDialogController.PnlForms.GridCustomization);
            AddNode(treePages.Nodes, OptionsDialogController.PnlForms.Telemetry);
            AddNode(treePages.Nodes, OptionsDialogController.PnlForms.HelpPreferences);
            treePages.ExpandAll();
            // Setting SelectedNode raises AfterSelect, which shows the page. If InitialForm names
            // a page that is not offered, such as ThresholdsPerfSugg in an edition without it,
            // FindNode returns null and the first node, Projects, opens instead.
            treePages.SelectedNode = FindNode(treePages.Nodes, InitialForm) ?? treePages.Nodes[0];
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Disposes every page the controller created, including those never shown in the
            // panel.
            controller.Dispose();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// The Tag holds the page's enum value, and that Tag is what tells page nodes from group
        /// nodes in FindNode and ShowPage.
        /// </summary>
        private void AddNode(TreeNodeCollection nodes, OptionsDialogController.PnlForms pnlForm)
        {
            nodes.Add(new TreeNode(controller.GetPage(pnlForm).Text) { Tag = pnlForm });
        }

        /// <summary>
        /// Searches depth first, checking a node before its children, and returns the first node
        /// whose Tag equals pnlForm, or null when none does.
        /// </summary>
        private static TreeNode FindNode(TreeNodeCollection nodes, OptionsDialogController.PnlForms pnlForm)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag is OptionsDialogController.PnlForms && (OptionsDialogController.PnlForms)node.Tag == pnlForm)
                    return node;
                TreeNode found = FindNode(node.Nodes, pnlForm);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Shows the page of the node; a group node shows its first page.
        /// </summary>
        private void ShowPage(TreeNode node)
        {
            // Selecting a group shows its first child page; for example, the crawler group shows
            // IgnoreParameters. A group without children stays untagged and is caught by the next
            // check.
            if (!(node.Tag is OptionsDialogController.PnlForms) && node.Nodes.Count > 0)
                node = node.Nodes[0];
            if (!(node.Tag is OptionsDialogController.PnlForms))
                return;
            // The cast requires every page to be a Form, since it is embedded and shown as one.
            var page = (Form)controller.GetPage((OptionsDialogController.PnlForms)node.Tag);
            pnlPage.SuspendLayout();
            // All pages added earlier are hidden, so only the chosen one is visible.
            foreach (Control shown in pnlPage.Controls)
                shown.Hide();
            // Only the first showing embeds the page; a Form must stop being top level before it
            // can be added as a child control.
            if (page.Parent != pnlPage)
            {
                page.TopLevel = false;
                page.FormBorderStyle = FormBorderStyle.None;
                page.Dock = DockStyle.Fill;
                pnlPage.Controls.Add(page);
            }
            // The first Show of an embedded page raises its Load, and that is when its controller
            // reads the stored values.
            page.Show();
            pnlPage.ResumeLayout(true);
        }

        #region IOptionsDialogView

        /// <summary>
        /// Only clears the flag, so it has an effect only when called before OnLoad builds the
        /// tree.
        /// </summary>
        public void RemoveLaunchPerfSugg()
        {
            offerPerfSugg = false;
        }

        /// <summary>
        /// Each method returns a new form. The controller caches what it gets, so each method runs
        /// at most once per dialog.
        /// </summary>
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
        public IOptionsForm GetProxySettingsOptionsForm() { return new ProxySettingsOptionsForm(); }
        public IOptionsForm GetMozscapeOptionsForm() { return new MozscapeOptionsForm(); }
        public IOptionsForm GetBwtOptionsForm() { return new BwtOptionsForm(); }

        #endregion

        /// <summary>
        /// OK saves first and only then sets DialogResult, which closes the dialog; if Save throws,
        /// the dialog stays open. Cancel closes through its DialogResult without saving, and
        /// AcceptButton and CancelButton map Enter and Esc to these buttons.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Options";
            Icon = ImgResources.BrameVelChameleon;
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(720, 480);
            MinimumSize = new Size(600, 400);

            treePages.SetBounds(12, 12, 220, 420);
            treePages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            treePages.HideSelection = false;
            treePages.AfterSelect += (sender, e) => ShowPage(e.Node);
            pnlPage.SetBounds(240, 12, 468, 420);
            pnlPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlPage.AutoScroll = true;
            btnOk.SetBounds(548, 442, 76, 26);
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Text = "OK";
            btnOk.Click += (sender, e) => { controller.Save(); DialogResult = DialogResult.OK; };
            btnCancel.SetBounds(632, 442, 76, 26);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            Controls.AddRange(new Control[] { treePages, pnlPage, btnOk, btnCancel });
            ResumeLayout(false);
        }
    }
}
