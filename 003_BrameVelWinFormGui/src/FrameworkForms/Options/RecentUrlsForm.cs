/*
 * Options page for the recently crawled addresses: how many are kept, and which to forget. Removed
 * addresses are queued in RecentUrlsFormController and leave the application state only when the
 * options are saved.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class RecentUrlsForm : Form, IRecentUrlsFormView, IOptionsForm
    {
        private readonly RecentUrlsFormController controller;

        public RecentUrlsForm()
        {
            InitializeComponent();
            controller = new RecentUrlsFormController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.OnLoad();
            listBoxRecentUrls.Items.AddRange(controller.GetRecentUrls().ToArray());
            controller.ListBoxRecentUrls_SelectedIndexChanged();
        }

        private void listBoxRecentUrls_SelectedIndexChanged(object sender, EventArgs e)
        {
            controller.ListBoxRecentUrls_SelectedIndexChanged();
        }

        private void btnDeleteUrl_Click(object sender, EventArgs e)
        {
            int index = listBoxRecentUrls.SelectedIndex;
            if (index < 0) return;
            controller.Add2DeletedUrls((string)listBoxRecentUrls.Items[index]);
            listBoxRecentUrls.Items.RemoveAt(index);
            controller.ListBoxRecentUrls_SelectedIndexChanged();
        }

        public bool IsDirty
        {
            get { return controller.IsDirty; }
        }

        public void UpdateState(AppState appState)
        {
            controller.UpdateState(appState);
        }

        public decimal NudListLengthMinimum
        {
            get { return nudListLength.Minimum; }
            set { nudListLength.Minimum = value; }
        }

        public decimal NudListLengthMaximum
        {
            set { nudListLength.Maximum = value; }
        }

        public decimal NudListLengthValue
        {
            get { return nudListLength.Value; }
            set { nudListLength.Value = value; }
        }

        public int ListBoxRecentUrlsSelectedIndex
        {
            get { return listBoxRecentUrls.SelectedIndex; }
        }

        public bool ButtonDeleteUrlEnabled
        {
            set { btnDeleteUrl.Enabled = value; }
        }
    }
}
