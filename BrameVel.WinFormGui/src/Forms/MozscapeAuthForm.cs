/*
 * Dialog for entering Moz credentials; the embedded credentials panel collects and tests them, and
 * this form reads the results.
 */
using System;
using System.Windows.Forms;
using BrameVel.BL.Mozscape;
using BrameVel.WinFormGui.Properties;

namespace BrameVel.WinFormGui.Forms {
   public partial class MozscapeAuthForm : Form, IMozscapeAuthFormView {
      private readonly MozscapeAuthFormController controller;

      public MozscapeAuthForm() {
         InitializeComponent();
         this.controller = new MozscapeAuthFormController(this);
         this.Icon = Properties.Resources.mozscape;
      }

      public MozscapeAuthFormController Controller {
         get { return controller; }
      }

      public MozCredentialsHolder ReadUISettings() {
         return mozCredentialsPanel.Controller.ReadUISettings();
      }

      /// <summary>
      /// OK has no DialogResult of its own, so setting None keeps the dialog open; it closes only
      /// when the fields are filled and the credentials have been tested.
      /// </summary>
      private void btnOK_Click(object sender, EventArgs e) {
         if(!mozCredentialsPanel.Controller.AreCredentialFieldsNotEmpty()) {
            this.DialogResult = DialogResult.None;
         } else if(!mozCredentialsPanel.Controller.AreCredentialsTested()) {
            this.DialogResult = DialogResult.None;
         } else
            this.DialogResult = DialogResult.OK;
      }
   }
}
