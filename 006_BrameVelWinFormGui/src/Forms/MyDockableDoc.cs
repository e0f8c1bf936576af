using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.Images;
using WeifenLuo.WinFormsUI.Docking;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Docked tab that hosts a DockedToolsForm wrapping the tool's form, mirrors its title and
    /// icon, and guards closing while the tool's job runs.
    /// </summary>
    public class MyDockableDoc : DockContent
    {
        public MyDockableDoc(DockContent content,CommandType padCommand)
        {
            this.content = content;
            toolsForm = new DockedToolsForm();
            toolsForm.SetDockContent(content);
            this.padCommand = padCommand;

            
            // toolsForm was just created, so this branch always runs here.
            if (toolsForm != null)
            {
                Text = toolsForm.Text;
                Icon = toolsForm.Icon;
                // Keeps the tab title in step with the hosted form; unsubscribed on close.
                toolsForm.TextChanged += toolsForm_TextChanged;
                DockFormToTab(toolsForm, this); //The control on the tabpage is a ToolsForm now! 

            }
            
            
        }

        //static ctor executed once when the first obj of the type gets instantiated or when a static method is called
        //From the MSDN:
        //A static constructor is called automatically to initialize the class before the first instance is created 
        //or any static members are referenced.
        static MyDockableDoc()
        {
            // Shared by every tab, so the closure icons are loaded once per process rather than
            // per instance.
            tabClosurePassive = ImgResources.TabClosurePassive;
            tabClosureActive = ImgResources.TabClosureActive;
        }

        #region Overridden methods 

        //don't close if processing is running
        public bool CanClose
        {
            get
            {
                // A missing or disposed content has no job to wait for, so closing is allowed.
                if (content == null || content.IsDisposed)
                    return true;

                var runnable = content as IRunnable;
                // Content that is not IRunnable never blocks closing.
                return runnable == null || runnable.CanClose;
            }
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (toolsForm != null)
                toolsForm.Show();

        }


        public IRunnable GetRunnable()
        {
            return content as IRunnable;
        }

        /// <summary>
        /// Order matters: cancel or confirm first, then abort the job, release the tools form,
        /// raise TabClosed and dispose this tab.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (!CanClose)
            {
                // Closing is blocked by default and only re-allowed if the user agrees below.
                e.Cancel = true;
                //follow ugly  logic 
                if (!IsActivated)
                    Activate();

                var r = GetRunnable();
                if (r != null)
                {
                    if (r.AfterUserInteractionCanIBeClosed())
                        e.Cancel = false;
                    else
                        return;
                }

            }

            //abort the tab operation if still running
            var tf = content as TabForm;
            if (tf != null)
            {
                // Stops the running operation before its host form is torn down.
                tf.Abort();
                tf = null;
            }

            //dispose the toolsForm if exists
            if (toolsForm != null)
            {
                //we need to unsubscribe this handler so we don't call Settext when the form is gone already
                toolsForm.TextChanged -= toolsForm_TextChanged;
                // The field is cleared before Close and Dispose so the TextChanged and RestoreIcon
                // paths see null instead of a closing form.
                var disposable = toolsForm;
                toolsForm = null;
                SafeGui.Close(disposable);
                SafeGui.Dispose(disposable);
            }

            //Fire OnTabClosed 
            var me = content as TabForm;
            if (me != null)
                OnTabClosed(new TabClosedEventArgs(padCommand,me));

            // The tab disposes itself once the close is settled.
            SafeGui.Dispose(this);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if(content!=null)
            TheApp.Instance.RaiseAppEvent(new AppEventArgs() {HitType = HitType.ScreenView, ScreenName = content.Name});

            if(toolsForm!=null)
            toolsForm.Dock = DockStyle.Fill;
        }

        

        #endregion

        #region Handlers

        void toolsForm_TextChanged(object sender, EventArgs e)
        {
            if (toolsForm!=null)
                Text = toolsForm.Text;
        }

        #endregion


        private Form content;
        private DockedToolsForm toolsForm;
        private readonly CommandType padCommand;

        private static Icon tabClosurePassive;
        private static Icon tabClosureActive;

        #region Style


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
            // Falls back to null once the tools form is released on close.
            Icon = toolsForm == null ? null : toolsForm.Icon;
            return Icon; //if toolsForm not null icon is not null as ToolsForm returns a default one if null
        }

        #endregion

        /// <summary>
        /// Occurs when this Form is closing.
        /// </summary>
        public event EventHandler<TabClosedEventArgs> TabClosed;

        protected void OnTabClosed(TabClosedEventArgs e)
        {
            // Copying the delegate first avoids a null call if the last handler unsubscribes
            // between the check and the invoke.
            EventHandler<TabClosedEventArgs> tmp = TabClosed;
            if (tmp != null)
            {
                tmp(this, e);
            }
            
        }


        #region Static Methods

        /// <summary>
        /// Docks a form into a <see cref="TabControl"/>'s <see cref="TabPage">page</see>, by setting its Parent property, etc.
        /// </summary>
        /// <param name="form"></param>
        /// <param name="tabPage"></param>
        private static void DockFormToTab(Form form, Control tabPage)
        {
            //Create the form as a tabPage's control, and remove its border

            form.Dock = DockStyle.Fill;
            form.TopLevel = false; //at this point the tab content(a form) gets on top of the other tab contents
            // TopLevel must be false before Parent is set; a top-level form cannot be a child
            // control.
            form.Parent = tabPage;
            form.FormBorderStyle = FormBorderStyle.None;
        }

        #endregion

        public bool CanSurvivePrjChange
        {
            get
            {
                // Content that is missing or not a TabForm never survives a project change.
                if (content == null)
                    return false;

                var tabForm = content as TabForm;
                if (tabForm == null)
                    return false;

                return tabForm.CanSurvivePrjChange;

            }
           
        }
    }
}
