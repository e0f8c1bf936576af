/*
 * Lets the user choose whose screenshots to show: a whole domain or one of its hosts (domain
 * authorities), among those the project holds screenshots of.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Each node's Tag holds its entity: a WebDomain on a top-level node and a WebDomainAuthority
    /// on a child node. Both Selected properties read the choice back from those tags.
    /// </summary>
    public class DomainPicker : Form
    {
        private readonly TreeView treeDomains = new TreeView();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();
        // the node chosen, kept for the caller: Mono's TreeView forgets its selection once the dialog closes
        private TreeNode chosen;

        public DomainPicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The host chosen, or null when a whole domain is chosen.
        /// </summary>
        public WebDomainAuthority SelectedAuthority
        {
            // A domain node's Tag is a WebDomain, so the `as` cast yields null when a whole domain
            // is chosen.
            get { return chosen == null ? null : chosen.Tag as WebDomainAuthority; }
        }

        /// <summary>
        /// The domain chosen, or the domain of the host chosen.
        /// </summary>
        public WebDomain SelectedDomain
        {
            get
            {
                TreeNode node = chosen;
                if (node == null)
                    return null;
                // For a host node the own-Tag cast fails, so the domain comes from the parent
                // node's Tag.
                return node.Tag as WebDomain ?? (node.Parent == null ? null : node.Parent.Tag as WebDomain);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Keeps only screenshots whose locator leads to a host with a domain, then keeps one
            // authority per Id. For example, ten screenshots of host 5 yield a single host node.
            var authorities = TheApp.Instance.TheDbBuilder.GetAllScreenshots()
                .Where(s => s.PageLocator != null && s.PageLocator.DomainAuthority != null && s.PageLocator.DomainAuthority.Domain != null)
                .Select(s => s.PageLocator.DomainAuthority)
                .GroupBy(a => a.Id).Select(g => g.First());
            // One top-level node per Domain.Id, ordered by display name, with that domain's hosts
            // sorted by Name beneath it.
            foreach (var byDomain in authorities.GroupBy(a => a.Domain.Id).OrderBy(g => g.First().Domain.DisplayName))
            {
                WebDomain domain = byDomain.First().Domain;
                TreeNode domainNode = treeDomains.Nodes.Add(domain.DisplayName);
                domainNode.Tag = domain;
                foreach (WebDomainAuthority authority in byDomain.OrderBy(a => a.Name))
                {
                    domainNode.Nodes.Add(new TreeNode(authority.Name) { Tag = authority });
                }
            }
            treeDomains.ExpandAll();
        }

        /// <summary>
        /// OK starts disabled and only AfterSelect enables it, so OK cannot close the dialog with
        /// nothing chosen.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Choose a domain";
            Icon = ImgResources.BrameVelChameleon;
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 360);

            treeDomains.SetBounds(12, 12, 356, 300);
            treeDomains.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeDomains.HideSelection = false;
            treeDomains.AfterSelect += (sender, e) => { chosen = e.Node; btnOk.Enabled = true; };
            treeDomains.NodeMouseDoubleClick += (sender, e) => { DialogResult = DialogResult.OK; };
            btnOk.SetBounds(208, 322, 76, 26);
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Text = "OK";
            btnOk.Enabled = false;
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.SetBounds(292, 322, 76, 26);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            Controls.AddRange(new Control[] { treeDomains, btnOk, btnCancel });
            ResumeLayout(false);
        }
    }
}
