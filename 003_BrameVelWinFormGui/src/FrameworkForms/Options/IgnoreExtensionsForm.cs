/*
 * Options page for the file extensions the crawler does not download: the built-in ones, shown
 * for reference, and the user's own, which can be added and removed. Only the user's extensions
 * are saved, by IgnoreExtensionsFormController.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class IgnoreExtensionsForm : Form, IIgnoreExtensionsFormView, IOptionsForm
    {
        private readonly IgnoreExtensionsFormController controller;
        private readonly BindingList<IgnoreExtensionsFormController.ExtensionDescriptor> extensions =
            new BindingList<IgnoreExtensionsFormController.ExtensionDescriptor>();

        public IgnoreExtensionsForm()
        {
            InitializeComponent();
            gridExtensions.AutoGenerateColumns = false;
            controller = new IgnoreExtensionsFormController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.OnLoad();
        }

        /// <summary>
        /// A new extension is taken without its leading dot and only once.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string extension = txtNewExtension.Text.Trim().TrimStart('.');
            if (extension.Length == 0) return;
            if (!extensions.Any(x => string.Equals(x.Extension, extension, StringComparison.OrdinalIgnoreCase)))
            {
                extensions.Add(new IgnoreExtensionsFormController.ExtensionDescriptor(extension, true));
                controller.IsDirty = true;
            }
            txtNewExtension.Clear();
        }

        /// <summary>
        /// Only the user's own extensions can be removed.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            var row = gridExtensions.CurrentRow;
            if (row == null) return;
            var descriptor = (IgnoreExtensionsFormController.ExtensionDescriptor)row.DataBoundItem;
            if (descriptor == null || !descriptor.IsUserExtension) return;
            extensions.Remove(descriptor);
            controller.IsDirty = true;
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
            gridExtensions.DataSource = extensions;
        }
    }
}
