/*
 * Options page for the recent start addresses: how many are kept, and which of the kept ones to
 * forget. RecentUrlsFormController loads them and saves the changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Lists the kept addresses beside a picker for how many to keep. The controller sets and reads
    /// the picker through the Nud properties, enables the delete button through
    /// ButtonDeleteUrlEnabled, and collects deleted addresses; OptionsDialogController writes them
    /// back only when IsDirty is true.
    /// </summary>
    public class RecentUrlsForm : Form, IRecentUrlsFormView, IOptionsForm
    {
        private readonly RecentUrlsFormController controller;
        private readonly Label lblListLength = new Label();
        private readonly NumericUpDown nudListLength = new NumericUpDown();
        private readonly ListBox lstRecentUrls = new ListBox();
        private readonly Button btnDeleteUrl = new Button();

        public RecentUrlsForm()
        {
            InitializeComponent();
            // Created after InitializeComponent; the handlers wired there read this field only
            // when an event fires, and by then the constructor has set it.
            controller = new RecentUrlsFormController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.OnLoad();
            // Clearing first makes the list hold exactly what GetRecentUrls returns. The handler
            // call afterwards lets the controller see the refilled list, which has nothing
            // selected yet.
            lstRecentUrls.Items.Clear();
            foreach (string url in controller.GetRecentUrls())
            {
                lstRecentUrls.Items.Add(url);
            }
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

        /// <summary>
        /// NumericUpDown throws when a value lies outside Minimum and Maximum, so the range setters
        /// must run before this one.
        /// </summary>
        public decimal NudListLengthValue
        {
            get { return nudListLength.Value; }
            set { nudListLength.Value = value; }
        }

        public int ListBoxRecentUrlsSelectedIndex
        {
            get { return lstRecentUrls.SelectedIndex; }
        }

        public bool ButtonDeleteUrlEnabled
        {
            set { btnDeleteUrl.Enabled = value; }
        }

        private void DeleteSelectedUrl()
        {
            int index = lstRecentUrls.SelectedIndex;
            if (index < 0)
                return;
            // The address is read and recorded before RemoveAt, because the item is gone
            // afterwards; for example, deleting index 2 of five entries records the third address
            // and leaves four.
            controller.Add2DeletedUrls((string)lstRecentUrls.Items[index]);
            lstRecentUrls.Items.RemoveAt(index);
            controller.ListBoxRecentUrls_SelectedIndexChanged();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Recent addresses";
            ClientSize = new Size(460, 300);

            lblListLength.SetBounds(12, 14, 250, 20);
            lblListLength.Text = "Number of addresses to keep:";
            nudListLength.SetBounds(270, 12, 80, 22);
            lstRecentUrls.SetBounds(12, 44, 436, 210);
            lstRecentUrls.SelectedIndexChanged += (sender, e) => controller.ListBoxRecentUrls_SelectedIndexChanged();
            btnDeleteUrl.SetBounds(348, 262, 100, 26);
            btnDeleteUrl.Text = "Delete";
            btnDeleteUrl.Click += (sender, e) => DeleteSelectedUrl();

            Controls.AddRange(new Control[] { lblListLength, nudListLength, lstRecentUrls, btnDeleteUrl });
            ResumeLayout(false);
        }
    }
}
