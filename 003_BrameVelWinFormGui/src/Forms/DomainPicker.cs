/*
 * Lets the user choose whose screenshots to browse: a domain, or one host (domain authority)
 * under it. The tree lists the domains and hosts of the stored screenshots; OK is enabled once a
 * node is chosen, and exactly one of SelectedDomain and SelectedAuthority is then set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public partial class DomainPicker : Form
    {
        public DomainPicker()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
        }

        public WebDomainAuthority SelectedAuthority { get; private set; }

        public WebDomain SelectedDomain { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var authorities = TheApp.Instance.TheDbBuilder.GetAllScreenshots()
                .Where(s => s.PageLocator != null && s.PageLocator.DomainAuthority != null)
                .Select(s => s.PageLocator.DomainAuthority)
                .Where(a => a.Domain != null)
                .GroupBy(a => a.Name).Select(g => g.First())
                .OrderBy(a => a.Name);

            treeDomains.BeginUpdate();
            foreach (WebDomainAuthority authority in authorities)
            {
                string domainName = authority.Domain.Name;
                TreeNode domainNode = treeDomains.Nodes[domainName];
                if (domainNode == null)
                {
                    domainNode = treeDomains.Nodes.Add(domainName, domainName);
                    domainNode.Tag = authority.Domain;
                }
                domainNode.Nodes.Add(authority.Name, authority.Name).Tag = authority;
            }
            treeDomains.ExpandAll();
            treeDomains.EndUpdate();
        }

        private void treeDomains_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectedAuthority = e.Node.Tag as WebDomainAuthority;
            SelectedDomain = SelectedAuthority == null ? e.Node.Tag as WebDomain : null;
            btnOK.Enabled = SelectedAuthority != null || SelectedDomain != null;
        }

        private void treeDomains_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (btnOK.Enabled)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
