/*
 * Turns each toolbar click into three steps, in this order: a help event, a new set of enabled
 * buttons, and a ButtonClicked notification. Three methods set the buttons for the editing states:
 * editing a row, a row selected, and nothing selected. Add and Edit enter editing, Update and
 * Discard return to a selected row, and Delete leaves nothing selected. For Update, whatever a
 * handler writes to the event's Updated flag is copied into the caller's arguments.
 */
using System;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    public class CustomFilterRowEditButtonSetController : ICustomFilterRowEditButtonSet
    {
        public enum ExpressionRowEditButton
        {
            AddNew,
            Edit,
            Update,
            DiscardChanges,
            Delete,
        }

        /// <summary>
        /// This is the only link to the buttons, and every state change goes through its
        /// SetEnabled.
        /// </summary>
        private ICustomFilterRowEditButtonSetView view;

        public CustomFilterRowEditButtonSetController(ICustomFilterRowEditButtonSetView view)
        {
            this.view = view; 
        }

        public event EventHandler<CustomFilterRowEditButtonSetEventArgs> ButtonClicked;
        protected void OnButtonClicked(CustomFilterRowEditButtonSetEventArgs e)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            var ev = ButtonClicked;
            if (ev != null) ev(this, e); 
        }

        public void btnAddNew_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_AddNew");

            UpdateForEdit();
            OnButtonClicked(new CustomFilterRowEditButtonSetEventArgs(ExpressionRowEditButton.AddNew));
        }

        public void btnEdit_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_Edit");

            UpdateForEdit();
            OnButtonClicked(new CustomFilterRowEditButtonSetEventArgs(ExpressionRowEditButton.Edit));
        }

        public void btnUpdate_Click(EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_Update");

            // The buttons are reset before handlers run, so any state a handler sets afterwards is
            // the one that remains.
            UpdateAfterSelection();
            var args = new CustomFilterRowEditButtonSetEventArgs(ExpressionRowEditButton.Update);
            OnButtonClicked(args);
            // A plain EventArgs from a real click leaves updArgs null, and the result is dropped;
            // Updated stays false unless a handler sets it.
            UpdateEventArgs updArgs = e as UpdateEventArgs;
            if (updArgs != null)
            {
                updArgs.Updated = args.Updated; 
            }
        }

        public void btnDiscardChanges_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_DiscardChanges");

            UpdateAfterSelection();
            OnButtonClicked(new CustomFilterRowEditButtonSetEventArgs(ExpressionRowEditButton.DiscardChanges));
        }

        public void btnDelete_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_Delete");

            UpdateForNoSelection();
            OnButtonClicked(new CustomFilterRowEditButtonSetEventArgs(ExpressionRowEditButton.Delete));
        }

        public void UpdateForEdit()
        {
            view.SetEnabled(ExpressionRowEditButton.AddNew, false);
            view.SetEnabled(ExpressionRowEditButton.Edit, false);
            view.SetEnabled(ExpressionRowEditButton.Update, true);
            view.SetEnabled(ExpressionRowEditButton.DiscardChanges, true);
            view.SetEnabled(ExpressionRowEditButton.Delete, true);
        }

        /// <summary>
        /// This is the state used after Delete, and Add is the only button left enabled.
        /// </summary>
        public void UpdateForNoSelection()
        {
            view.SetEnabled(ExpressionRowEditButton.AddNew, true);
            view.SetEnabled(ExpressionRowEditButton.Edit, false);
            view.SetEnabled(ExpressionRowEditButton.Update, false);
            view.SetEnabled(ExpressionRowEditButton.DiscardChanges, false);
            view.SetEnabled(ExpressionRowEditButton.Delete, false);
        }

        public void UpdateAfterSelection()
        {
            view.SetEnabled(ExpressionRowEditButton.AddNew, true);
            view.SetEnabled(ExpressionRowEditButton.Edit, true);
            view.SetEnabled(ExpressionRowEditButton.Update, false);
            view.SetEnabled(ExpressionRowEditButton.DiscardChanges, false);
            view.SetEnabled(ExpressionRowEditButton.Delete, true);
        }
    }
}
