/*
 * Modal progress dialog that leaves the logic to its controller. Loading the form starts the job
 * and the abort button stops it. The controller calls back through the view interface to move the
 * bar and to close the dialog with OK or Abort.
 */
using System;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms {
   public partial class LongTaskForm : Form, ILongTaskFormView {
      private readonly LongTaskFormController controller;

      public LongTaskForm() {
         InitializeComponent();
         controller = new LongTaskFormController(this);
      }

      protected override void OnLoad(EventArgs e) {
         controller.OnFormLoad();
         base.OnLoad(e);
      }

      private void btnAbort_Click(object sender, EventArgs e) {
         controller.Abort();
      }

      public void DisableAbort() {
         btnAbort.Enabled = false;
      }

      public LongTaskFormController ItsController {
         get { return controller; }
      }

      void ILongTaskFormView.UpdateProgress(int percent) {
         SafeGui.ProgressBarSetValue(this.progressBar, percent);
      }

      void ILongTaskFormView.Complete() {
         // These callbacks can arrive after the form has closed, so a disposed form is left alone.
         if(IsDisposed)
            return;
         DialogResult = DialogResult.OK;
         SafeGui.Close(this);
      }

      void ILongTaskFormView.Terminate() {
         if (IsDisposed)
            return;
         DialogResult = DialogResult.Abort;
         SafeGui.Close(this);
      }
   }
}
