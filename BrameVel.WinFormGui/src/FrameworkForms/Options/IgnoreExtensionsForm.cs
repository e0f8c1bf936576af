/*
 * Options page for the file extensions a crawl does not fetch: the built-in ones, which stay, and
 * the user's own, which can be added and removed. IgnoreExtensionsFormController loads the list and
 * saves the user's extensions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// The form owns the list of extension descriptors. The controller fills it through
    /// AddExtensionDescriptor, then calls BindData, and reads it back by count and index. The Add
    /// and Remove buttons change the same list and mark the controller dirty.
    /// </summary>
    public class IgnoreExtensionsForm : Form, IIgnoreExtensionsFormView, IOptionsForm
    {
        private readonly IgnoreExtensionsFormController controller;
        /// <summary>
        /// Once BindData makes this list the list box's DataSource, each add or remove shows in the
        /// list box at once.
        /// </summary>
        private readonly BindingList<IgnoreExtensionsFormController.ExtensionDescriptor> extensions = new BindingList<IgnoreExtensionsFormController.ExtensionDescriptor>();
        private readonly ListBox lstExtensions = new ListBox();
        private readonly TextBox txtExtension = new TextBox();
        private readonly Button btnAdd = new Button();
        private readonly Button btnRemove = new Button();

        public IgnoreExtensionsForm()
        {
            InitializeComponent();
            controller = new IgnoreExtensionsFormController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // No design-mode check is made here, so the controller loads whenever the form loads.
            controller.OnLoad();
        }

        public bool IsDirty
        {
            get { return controller.IsDirty; }
        }

        public void UpdateState(AppState appState)
        {
            controller.UpdateState(appState);
        }

        public void AddExtensionDescriptor(IgnoreExtensionsFormController.ExtensionDescriptor extension)
        {
            extensions.Add(extension);
        }

        public int CountExtensionDescriptors()
        {
            return extensions.Count;
        }

        public IgnoreExtensionsFormController.ExtensionDescriptor GetExtensionDescriptor(int index)
        {
            return extensions[index];
        }

        public void BindData()
        {
            lstExtensions.DataSource = extensions;
            // Each item shows its Extension property rather than its ToString text.
            lstExtensions.DisplayMember = "Extension";
        }

        /// <summary>
        /// A new extension is kept without its leading dot; one already listed is not added twice.
        /// </summary>
        private void AddExtension()
        {
            // All surrounding spaces and every leading dot go: "  .PDF " becomes "PDF", "..js"
            // becomes "js". Case is kept.
            string text = txtExtension.Text.Trim().TrimStart('.');
            if (text.Length == 0)
                return;
            var descriptor = new IgnoreExtensionsFormController.ExtensionDescriptor(text, true);
            // BindingList.Contains compares with ExtensionDescriptor's Equals, so the duplicate
            // test follows that type's equality.
            if (extensions.Contains(descriptor))
                return;
            extensions.Add(descriptor);
            txtExtension.Clear();
            // This makes IsDirty report a change, so the page's extensions are written on
            // UpdateState.
            controller.IsDirty = true;
        }

        /// <summary>
        /// Only the user's own extensions can be removed.
        /// </summary>
        private void RemoveExtension()
        {
            var descriptor = lstExtensions.SelectedItem as IgnoreExtensionsFormController.ExtensionDescriptor;
            // With nothing selected SelectedItem is null; a built-in extension has IsUserExtension
            // false. In both cases the list stays as it is.
            if (descriptor == null || !descriptor.IsUserExtension)
                return;
            extensions.Remove(descriptor);
            controller.IsDirty = true;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Ignored extensions";
            ClientSize = new Size(460, 300);

            lstExtensions.SetBounds(12, 12, 300, 276);
            txtExtension.SetBounds(324, 12, 124, 22);
            btnAdd.SetBounds(324, 40, 124, 26);
            btnAdd.Text = "Add";
            btnAdd.Click += (sender, e) => AddExtension();
            btnRemove.SetBounds(324, 72, 124, 26);
            btnRemove.Text = "Remove";
            btnRemove.Click += (sender, e) => RemoveExtension();

            Controls.AddRange(new Control[] { lstExtensions, txtExtension, btnAdd, btnRemove });
            ResumeLayout(false);
        }
    }
}
