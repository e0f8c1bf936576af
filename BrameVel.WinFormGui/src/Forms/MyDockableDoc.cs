/*
 * Wraps a content form in a DockedToolsForm and embeds it borderless inside this dock tab. The
 * tab's caption follows the tools form's text. When the tab is closing, it asks the content's
 * IRunnable whether it may close. That runnable is either the content itself or its view's
 * controller. If closing is refused, the tab is brought forward and the user is asked. Once
 * closing proceeds, the content is aborted, the tools form is closed and disposed, TabClosed is
 * raised and the tab disposes itself. Each activation reports a screen-view app event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public class MyDockableDoc : DockContent
    {
        /// <summary>
        /// Kept for the whole life of the tab; if it is null or already disposed, the tab counts as
        /// closable.
        /// </summary>
        private Form content;
        private DockedToolsForm toolsForm;
        /// <summary>
        /// Passed unchanged to TabClosed listeners.
        /// </summary>
        private readonly CommandType padCommand;
        /// <summary>
        /// Static, so every tab shares the same two closure icons.
        /// </summary>
        private static readonly Icon tabClosurePassive = ImgResources.TabClosurePassive;
        private static readonly Icon tabClosureActive = ImgResources.TabClosureActive;

        public string VSSHelpId { get; set; }

        /// <summary>
        /// The tools form wraps the content first, then the tab copies its Text and Icon, and only
        /// then is it embedded in the tab.
        /// </summary>
        public MyDockableDoc(DockContent content, CommandType padCommand)
        {
            this.content = content;
            toolsForm = new DockedToolsForm();
            toolsForm.SetDockContent(content);
            this.padCommand = padCommand;

            if (toolsForm != null)
            {
                Text = toolsForm.Text;
                Icon = toolsForm.Icon;
                // Keeps the tab caption in step with the tools form; the handler is removed in
                // OnFormClosing.
                toolsForm.TextChanged += toolsForm_TextChanged;
                DockFormToTab(toolsForm, this);
             }
        }

        /// <summary>
        /// Returns true when the content is missing or disposed, or has no runnable; otherwise the
        /// runnable's own CanClose decides.
        /// </summary>
        public bool CanClose
        {
            get
            {
                if(content == null || content.IsDisposed)
                    return true;
                
                var runnable = GetRunnable();
                if (runnable != null)
                    return runnable.CanClose;
                return true;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if(toolsForm != null)
            toolsForm.Show();
        }

        /// <summary>
        /// Prefers the content itself as the IRunnable. Otherwise it uses the controller of an
        /// IView content, which gives null when that controller is not an IRunnable.
        /// </summary>
        public IRunnable GetRunnable()
        {
            var runnable = content as IRunnable;
            if (runnable != null)
                return runnable;
            var view = content as IView;
            if (view != null && view.Controller != null)
            {
                runnable = view.Controller as IRunnable;
                return runnable;
            }
            return null;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            
            // The close is cancelled first, and the tab is brought to the front so the user sees
            // which job is asking. Closing resumes only if AfterUserInteractionCanIBeClosed
            // returns true; otherwise the early return leaves the tab and its tools form
            // untouched.
            if (!CanClose)
            {
                e.Cancel = true;
                if (!IsActivated)
                    Activate();
                var runnable = GetRunnable();
                if (runnable != null)
                {
                    if (runnable.AfterUserInteractionCanIBeClosed())
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        return;
                    }
                }
            }

            var formView = content as ITabFormView;
            if (formView != null)
            {
                // The content's work is aborted before its hosting tools form is torn down.
                formView.Abort();
                formView = null;
            }

            if (toolsForm != null)
            {
                toolsForm.TextChanged -= toolsForm_TextChanged;
                var toClose = toolsForm;
                // The field is cleared before closing, so the TextChanged handler, OnActivated and
                // RestoreIcon skip the form while it is closing.
                toolsForm = null;
                
                SafeGui.Close(toClose);
                SafeGui.Dispose(toClose);
            }

            var tabForm = content as ITabFormView;
            if (tabForm != null)
            {
                // Raised after the tools form is gone; listeners get the pad command and the
                // closed content view.
                OnTabClosed(new TabClosedEventArgs(padCommand, tabForm));
            }
            
            // The tab disposes itself as the last step of closing.
            SafeGui.Dispose(this);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // The screen name reported is the content form's Name.
            if(content != null)
                TheApp.Instance.RaiseAppEvent(new AppEventArgs {HitType = HitType.ScreenView, ScreenName = content.Name});
            
            // Fill is reapplied on every activation.
            if (toolsForm != null)
                toolsForm.Dock = DockStyle.Fill;


        }

        /// <summary>
        /// Called when the dock panel makes this tab the current one.
        /// </summary>
        internal void OnTabActivated()
        {
            OnActivated(EventArgs.Empty);
        }

        void toolsForm_TextChanged(object sender, EventArgs e)
        {
            // The check is needed because toolsForm is set to null during closing.
            if (toolsForm != null)
                Text = toolsForm.Text;
        }

        public Icon SetClosurePassiveIcon()
        {
            Icon = tabClosurePassive;
            return Icon;
        }

        public Icon SetClosureActiveIcon()
        {
            Icon = tabClosureActive;
            return Icon;
        }

        public Icon RestoreIcon()
        {
            // Reverts to the tools form's icon, or to no icon once the tools form has been
            // released.
            Icon = toolsForm != null ? toolsForm.Icon : null;
            return Icon;
        }

        public event EventHandler<TabClosedEventArgs> TabClosed;
        protected void OnTabClosed(TabClosedEventArgs e)
        {
            // The handler is copied locally so that it cannot be unsubscribed between the null
            // check and the call.
            var handler = TabClosed;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// TopLevel has to be false before the form is given a Parent, because WinForms refuses to
        /// parent a top-level form.
        /// </summary>
        static void DockFormToTab(Form form, Control tabPage)
        {
            form.Dock = DockStyle.Fill;
            form.TopLevel = false;
            form.Parent = tabPage;
            form.FormBorderStyle = FormBorderStyle.None;
        }

        public bool CanSurvivePrjChange
        {
            get
            {
                // Any content that is not an ITabFormView is treated as unable to survive a
                // project change.
                if (content == null)
                    return false;
                var formView = content as ITabFormView;
                if (formView == null)
                    return false;
                return formView.CanSurvivePrjChange;
            }
        }

        internal bool ShouldIBeActivated(object parameter)
        {
            var formView = content as ITabFormView;
            if (formView == null)
            {
                // Content that is not an ITabFormView never asks to be activated.
                return false;
            }
            return formView.ShouldIBeActivated(parameter);
        }
    }

    /// <summary>
    /// Carries the pad command of the closed tab and its content view.
    /// </summary>
    public class TabClosedEventArgs : EventArgs
    {
        private readonly CommandType padCommand;
        public ITabFormView TabForm { get; private set; }

        public TabClosedEventArgs(CommandType padCommand, ITabFormView tabForm)
        {
            this.padCommand = padCommand;
            TabForm = tabForm;
        }

        public CommandType PadCommand
        {
            get { return padCommand; }
        }
    }
}
