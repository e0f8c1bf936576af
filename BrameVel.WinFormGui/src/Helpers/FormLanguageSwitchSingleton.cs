/*
 * Puts an open window into the language now in force: it reloads the window's title and the
 * texts of its controls, menus and tool strips from the window's localized resources, so nothing
 * has to be rebuilt after the user switches language.
 */
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Helpers
{
    public sealed class FormLanguageSwitchSingleton
    {
        private static readonly FormLanguageSwitchSingleton instance = new FormLanguageSwitchSingleton();

        private FormLanguageSwitchSingleton()
        {
        }

        public static FormLanguageSwitchSingleton Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Reloads the texts of the control and of everything it holds.
        /// </summary>
        public void ChangeLanguage(Control control)
        {
            var resources = new ComponentResourceManager(control.GetType());
            string title;
            try
            {
                title = resources.GetString("$this.Text");
            }
            catch (MissingManifestResourceException)
            {
                title = null;
            }
            if (title != null)
                control.Text = title;
            UIHelper.RefreshUIText(control, resources);
            RefreshToolStrips(control, resources);
        }

        /// <summary>
        /// Reloads the texts of the menu items, and of their sub-items, from the resources of the
        /// window that declares them.
        /// </summary>
        public static void RefreshMenuLanguage(ResourceManager resources, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                string text = resources.GetString(item.Name + ".Text");
                if (text != null)
                    item.Text = text;
                string toolTip = resources.GetString(item.Name + ".ToolTipText");
                if (toolTip != null)
                    item.ToolTipText = toolTip;
                var dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null && dropDownItem.HasDropDownItems)
                    RefreshMenuLanguage(resources, dropDownItem.DropDownItems);
            }
        }

        /// <summary>
        /// Tool strips take their texts from the resources of the nearest control of the program's
        /// own, as the designer wrote them there.
        /// </summary>
        private static void RefreshToolStrips(Control control, ResourceManager resources)
        {
            var toolStrip = control as ToolStrip;
            if (toolStrip != null)
            {
                // a control type with no resources of its own, such as a tree derived from a
                // generic one, keeps its tool strip's texts
                try
                {
                    RefreshMenuLanguage(resources, toolStrip.Items);
                }
                catch (MissingManifestResourceException)
                {
                }
            }
            foreach (Control child in control.Controls)
            {
                ResourceManager childResources = child.GetType().ToString().StartsWith("System.")
                    ? resources
                    : new ComponentResourceManager(child.GetType());
                RefreshToolStrips(child, childResources);
            }
        }
    }
}
