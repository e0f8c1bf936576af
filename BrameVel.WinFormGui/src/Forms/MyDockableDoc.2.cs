/*
 * Hosts a DockContent inside a borderless DockedToolsForm that is embedded as a child filling this
 * dock tab, and ties the tab's title, icon and lifetime to that hosted form. Closing first asks
 * the content, or its view's controller, whether it may close; if it may, the tab aborts any tab
 * view, disposes the tools form, raises TabClosed and finally disposes itself. Activation reports
 * a screen-view event named after the content, and further members swap the tab icon for
 * close-button states or forward project-change and activation questions to the content.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Dockable document that hosts its content inside a DockedToolsForm
    /// filling the tab.
    /// </summary>
    public class MyDockableDoc : DockContent
    {
        /// <summary>
        /// The original content, kept so that close checks and the ITabFormView and IRunnable casts
        /// go to it rather than to the wrapping tools form.
        /// </summary>
        Form content = null;
        DockedToolsForm toolsForm = null;
        CommandType padCommand;

        /// <summary>
        /// Shared by every instance; assigned as the tab icon by SetClosurePassiveIcon and
        /// SetClosureActiveIcon.
        /// </summary>
        static Icon tabClosurePassive = ImgResources.TabClosurePassive;
        static Icon tabClosureActive = Images.ImgResources.TabClosureActive;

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
                // Keeps the tab caption in step with later title changes; OnFormClosing
                // unsubscribes before disposing the tools form.
                toolsForm.TextChanged += toolsForm_TextChanged;
                DockFormToTab(toolsForm, this);
            }


        }

        /// <summary>
        /// True when there is no live content or no runnable behind it; otherwise the runnable
        /// decides.
        /// </summary>
        public bool CanClose
        {
            get
            {
                if ((content == null) || (content.IsDisposed))
                {
                    // nothing to close...
                    return true;
                }

                IRunnable runnableContol = GetRunnable();
                if (runnableContol == null)
                {
                    return true;
                }

                return runnableContol.CanClose;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (toolsForm != null)
            {
                // The embedded non-top-level form is shown explicitly once the tab itself is
                // shown.
                toolsForm.Show();
            }
        }

        /// <summary>
        /// Looks first at the content itself, then at its view's controller; for example, a view
        /// whose Controller is null yields null.
        /// </summary>
        public IRunnable GetRunnable()
        {
            IRunnable runnable = content as IRunnable;
            if (runnable != null)
            {
                return runnable;
            }

            IView view = content as IView;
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

            // test if it really can be closed...
            if (!CanClose)
            {
                e.Cancel = true;
                // Brings this tab forward before the runnable's user interaction runs.
                if (!IsActivated)
                {
                    Activate();
                }
                IRunnable runnable = GetRunnable();
                if (runnable != null)
                {
                    if (runnable.AfterUserInteractionCanIBeClosed())
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        // The close stays cancelled and nothing is torn down, so the tab remains
                        // usable.
                        return;
                    }
                }
            }

            ITabFormView tabPage = content as ITabFormView;
            if (tabPage != null)
            {
                tabPage.Abort();
                tabPage = null;
            }

            if (toolsForm != null)
            {
                toolsForm.TextChanged -= toolsForm_TextChanged;
                // Clearing the field before closing makes the TextChanged handler and RestoreIcon
                // treat the tools form as gone.
                var form = toolsForm;
                toolsForm = null;
                SafeGui.Close(form);
                SafeGui.Dispose(form);
            }

            // TabClosed is raised only for ITabFormView content, after the tools form has already
            // been disposed.
            var downCasting = content as ITabFormView;
            if (downCasting != null)
            {
                OnTabClosed(new TabClosedEventArgs(padCommand, downCasting));
            }

            // ok, let's destroy.
            SafeGui.Dispose(this);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Raised on every activation, so repeatedly switching to a tab reports repeated screen
            // views.
            if (content != null)
            {
                // appel de service geanalytics
                TheApp.Instance.RaiseAppEvent(new AppEventArgs()
                {
                    HitType = HitType.ScreenView,
                    ScreenName = content.Name
                });


            }

            if (toolsForm != null)
            {
                // Fill is applied again on each activation.
                toolsForm.Dock = DockStyle.Fill;
            }
        }

        void toolsForm_TextChanged(object sender, EventArgs e)
        {
            if (toolsForm != null)
            {
                Text = toolsForm.Text;
            }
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
            // Once closing has cleared toolsForm, this sets the icon to null.
            Icon = toolsForm != null ? toolsForm.Icon : null;
            return Icon;
        }

        public event EventHandler<TabClosedEventArgs> TabClosed;

        protected void OnTabClosed(TabClosedEventArgs e)
        {
            // Copying to a local means a handler removed between the null check and the call
            // cannot leave a null delegate to invoke.
            EventHandler<TabClosedEventArgs> handler = TabClosed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private static void DockFormToTab(Form form, Control tabPage)
        {
            form.Dock = DockStyle.Fill;
            // TopLevel must be false before Parent is set, because WinForms rejects giving a
            // top-level form a parent.
            form.TopLevel = false;
            form.Parent = tabPage;
            form.FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// False unless the content is an ITabFormView, which then answers for itself.
        /// </summary>
        public bool CanSurvivePrjChange
        {
            get
            {
                if (content == null)
                {
                    return false;
                }

                var tabForm = content as ITabFormView;
                if (tabForm == null)
                {
                    return false;
                }

                return tabForm.CanSurvivePrjChange;
            }
        }

        /// <summary>
        /// Non-tab content is never selected by this check.
        /// </summary>
        internal bool ShouldIBeActivated(object parameter)
        {
            var tabForm = content as ITabFormView;
            if (tabForm == null)
            {
                return false;
            }

            // tell the view if it should become the selected one
            // it could contain a semantic.
            return tabForm.ShouldIBeActivated(parameter);
        }
    }

    /// <summary>
    /// Carries the command passed to the tab's constructor and the tab view that closed, so
    /// handlers know which pad to update.
    /// </summary>
    public class TabClosedEventArgs : EventArgs
    {
        readonly CommandType padCommand;

        public ITabFormView TabForm { get; private set; }

        public TabClosedEventArgs(CommandType padCommand, ITabFormView tabForm)
        {
            this.padCommand = padCommand;
            this.TabForm = tabForm;
        }

        public CommandType PadCommand
        {
            get { return padCommand; }
        }

    }
}
