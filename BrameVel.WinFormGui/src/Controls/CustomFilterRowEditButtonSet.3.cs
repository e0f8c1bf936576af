/*
 * Drives a set of five row-edit buttons for custom filter rows. Each click handler first switches
 * the enabled state of the buttons through the view, then raises ButtonClicked with event args
 * that name the button. The buttons move between three enable states: editing, no selection, and a
 * row selected. For Update, handlers can report success through the event args, and the controller
 * copies that flag back to the caller's args.
 */
namespace BrameVel.WinFormGui.Controls
{
    using System.Windows.Forms;
    using System;
    using Spider.DB.Entities;
    using BL.Filters;
    
    public interface ICustomFilterRowEditButtonSet
    {
        void btnAddNew_Click();
        void btnEdit_Click();
        void btnUpdate_Click(EventArgs e);
        void btnDiscardChanges_Click();
        void btnDelete_Click();

        event EventHandler<CustomFilterRowEditButtonSetEventArgs> ButtonClicked;
    }

    public class CustomFilterRowEditButtonSetController : ICustomFilterRowEditButtonSet
    {
      
        public enum ExpressionRowEditButton
        {
            AddNew,
            Edit,
            Update,
            DiscardChanges,
            Delete
        }

        /// <summary>
        /// Every enable change goes through this view, so the controller holds no button state of
        /// its own.
        /// </summary>
        private ICustomFilterRowEditButtonSetView view;

        public CustomFilterRowEditButtonSetController(ICustomFilterRowEditButtonSetView view)
        {

            this.view = view;
        }

        public void btnAddNew_Click()
        {
            this.UpdateForEdit();
            this.OnButtonClicked(new CustomFilterRowEditButtonSetEventArgs(ExpressionRowEditButton.AddNew));
        }

        public void btnEdit_Click()
        {
            this.UpdateForEdit();
            this.OnButtonClicked(new CustomFilterRowEditButtonSetEventArgs(ExpressionRowEditButton.Edit));
        }

        /// <summary>
        /// The buttons return to the row-selected state before the event is raised. Any handler can
        /// then see that state.
        /// </summary>
        public void btnUpdate_Click(EventArgs e)
        {
            this.UpdateAfterSelection();

            CustomFilterRowEditButtonSetEventArgs ea = new CustomFilterRowEditButtonSetEventArgs(ExpressionRowEditButton.Update);

            // Handlers run synchronously here, so any Updated value they set is in place before
            // the next lines read it.
            this.OnButtonClicked(ea);

            // The result is passed back only when the caller supplied an UpdateEventArgs. For any
            // other EventArgs, ea.Updated is dropped.
            UpdateEventArgs ue = e as UpdateEventArgs;

            if (ue != null)
            {
                ue.Updated = ea.Updated;
            }
        }

        public void btnDiscardChanges_Click()
        {
            this.UpdateAfterSelection();
            this.OnButtonClicked(new CustomFilterRowEditButtonSetEventArgs(ExpressionRowEditButton.DiscardChanges));
        }

        /// <summary>
        /// After a delete there is no selected row, so only AddNew remains enabled.
        /// </summary>
        public void btnDelete_Click()
        {
            this.UpdateForNoSelection();
            this.OnButtonClicked(new CustomFilterRowEditButtonSetEventArgs(ExpressionRowEditButton.Delete));

        }

        /// <summary>
        /// While a row is edited, AddNew and Edit are disabled. This blocks starting a second edit
        /// until Update or DiscardChanges ends this one.
        /// </summary>
        public void UpdateForEdit()
        {
            this.view.SetEnabled(ExpressionRowEditButton.AddNew, false);
            this.view.SetEnabled(ExpressionRowEditButton.Edit, false);
            this.view.SetEnabled(ExpressionRowEditButton.Update, true);
            this.view.SetEnabled(ExpressionRowEditButton.DiscardChanges, true);
            this.view.SetEnabled(ExpressionRowEditButton.Delete, true);
        }

        public void UpdateForNoSelection()
        {
            this.view.SetEnabled(ExpressionRowEditButton.AddNew, true);
            this.view.SetEnabled(ExpressionRowEditButton.Edit, false);
            this.view.SetEnabled(ExpressionRowEditButton.Update, false);
            this.view.SetEnabled(ExpressionRowEditButton.DiscardChanges, false);
            this.view.SetEnabled(ExpressionRowEditButton.Delete, false);
        }


        /// <summary>
        /// Update and DiscardChanges are enabled only during an edit, so they are turned off here.
        /// </summary>
        public void UpdateAfterSelection()
        {
            this.view.SetEnabled(ExpressionRowEditButton.AddNew, true);
            this.view.SetEnabled(ExpressionRowEditButton.Edit, true);
            this.view.SetEnabled(ExpressionRowEditButton.Update, false);
            this.view.SetEnabled(ExpressionRowEditButton.DiscardChanges, false);
            this.view.SetEnabled(ExpressionRowEditButton.Delete, true);
        }


      

        public event EventHandler<CustomFilterRowEditButtonSetEventArgs> ButtonClicked;
        protected void OnButtonClicked(CustomFilterRowEditButtonSetEventArgs e)
        {
            // The delegate is copied to a local first. A handler removed between the null check
            // and the call then cannot cause a null invocation.
            EventHandler<CustomFilterRowEditButtonSetEventArgs> handler = this.ButtonClicked;

            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    public class CustomFilterRowEditButtonSetEventArgs : EventArgs
    {
        public CustomFilterRowEditButtonSetController.ExpressionRowEditButton Button
        {
            get;
            private set;
        }

        /// <summary>
        /// This is false unless a ButtonClicked handler sets it, and btnUpdate_Click is the only
        /// method that reads it.
        /// </summary>
        public bool Updated
        {
            get;
            set;
        }

        public CustomFilterRowEditButtonSetEventArgs(CustomFilterRowEditButtonSetController.ExpressionRowEditButton button)
        {
            this.Button = button;
        }
    }
}
