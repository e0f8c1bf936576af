/*
 * Walks a control tree and reloads each control's Text from localized resources, so an open form
 * can take up a changed UI language.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace BrameVel.WinFormGui.Helpers
{
    public static class UIHelper
    {
        public static void RefreshUIText(Control control)
        {
            var resource = new ComponentResourceManager(control.GetType());
            RefreshUIText(control, resource);
        }

        /// <summary>
        /// Controls whose full type name does not start with System. get a resource manager for
        /// their own type and are asked to update themselves through IUpdateLanguage. Framework
        /// controls keep the parent's resources, so a TextBox inside a custom panel is looked up in
        /// that panel's resources.
        /// </summary>
        public static void RefreshUIText(Control control, ResourceManager resources)
        {
            var resource = resources;
            if (!control.GetType().ToString().StartsWith("System."))
            {
                resource = new ComponentResourceManager(control.GetType());
                var updateLanguage = control as IUpdateLanguage;
                if (updateLanguage != null)
                    updateLanguage.UpdateLanguage();
            }

            RefreshSingleString(resource, control);

            foreach (Control childControl in control.Controls)
                RefreshUIText(childControl, resource);
        }

        public static void RefreshSingleString(ResourceManager resources, Control ctrl)
        {
            // Looks up the key formed from the control name, such as btnOk.Text; a missing entry,
            // or a control type with no resources of its own, leaves the current text unchanged.
            string ts;
            try
            {
                ts = resources.GetString(ctrl.Name + ".Text");
            }
            catch (MissingManifestResourceException)
            {
                ts = null;
            }

            if (ts != null) ctrl.Text = ts;
        }
    }
}
