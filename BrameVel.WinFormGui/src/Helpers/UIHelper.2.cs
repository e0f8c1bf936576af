/*
 * Reapplies localized Text values across a control tree from resource managers, switching to a
 * control's own resources whenever its type lies outside the System namespace.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Helpers
{
	public static class UIHelper
	{
		#region Public methods

		public static void RefreshUIText(Control control)
		{
			ComponentResourceManager mgr = new ComponentResourceManager(control.GetType());
			RefreshUIText(control, mgr);
		}

		public static void RefreshUIText(Control control, ResourceManager resources)
		{
			ResourceManager resMan = resources;
			// Framework controls reuse their parent's resources; application types load their own
			// and may refresh themselves through IUpdateLanguage.
			if (!control.GetType().ToString().StartsWith("System."))
			{
				resMan = new ComponentResourceManager(control.GetType());

				// tell me to update myself
				{
					var ctrlUpdateLanguage = control as IUpdateLanguage;
					if (ctrlUpdateLanguage != null)
						ctrlUpdateLanguage.UpdateLanguage();
				}
			}

			RefreshSingleString(resMan, control);

			foreach (Control x in control.Controls)
			{
				RefreshUIText(x, resMan);
			}
		}

		public static void RefreshSingleString(ResourceManager resources, Control ctrl)
		{
			// Looks up the key Name plus ".Text", for example btnOk.Text; a missing entry leaves
			// the text unchanged.
			string str = resources.GetString(ctrl.Name + ".Text");
			if (str != null)
				ctrl.Text = str;
		}

		#endregion
	}
}
