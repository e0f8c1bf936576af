/*
 * Base for the docked tool windows: it sets the shared docking defaults, keeps a reference to the
 * tab orchestrator and a help-page id, and re-applies the UI language whenever the application
 * raises LanguageChanged. Subclasses can override RefreshLocalizedContent to add their own text
 * updates.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
    /// <summary>
    /// Base class for all tool windows
    /// </summary>
    public class ToolWindow : DockContent
    {
        public ToolWindow()
        {
            InitializeComponent();
            // The application instance holds this subscription, so it must be removed when the
            // window closes, or the closed window would stay reachable and keep reacting to
            // language switches.
            TheApp.Instance.LanguageChanged += Instance_LanguageChanged;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            TheApp.Instance.LanguageChanged -= Instance_LanguageChanged;
        }

        /// <summary>
        /// Mono raises no Enter on a form (its Form leaves it out), so under Mono the pane raises its
        /// own when it is selected, as Windows does when the focus comes into it.
        /// </summary>
        protected override void Select(bool directed, bool forward)
        {
            base.Select(directed, forward);
            if (Type.GetType("Mono.Runtime") != null)
                OnEnter(EventArgs.Empty);
        }

        private const int WM_PARENTNOTIFY = 0x210, WM_MOUSEFIRST = 0x200;

        /// <summary>
        /// Under Mono the docking library gives a clicked pane no focus; Mono tells the pane of a
        /// mouse button pressed in it (WM_PARENTNOTIFY) before the press itself, so a pane without
        /// the focus is selected then.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PARENTNOTIFY && (m.WParam.ToInt32() & 0xFFFF) >= WM_MOUSEFIRST && Type.GetType("Mono.Runtime") != null && !ContainsFocus)
                Select();
            base.WndProc(ref m);
        }

        private void Instance_LanguageChanged(object sender, EventArgs e)
        {
            RefreshLocalizedContent();
        }

        /// <summary>
        /// The default reapplies localized resources to this form. Overrides should call the base
        /// so the form's own texts still change.
        /// </summary>
        protected virtual void RefreshLocalizedContent()
        {
            FormLanguageSwitchSingleton.Instance.ChangeLanguage(this);
        }

        /// <summary>
        /// Gets or sets the tools orchestrator
        /// </summary>
        public ITabToolsOrchestrator TabToolsOrchestrator { get; set; }

        #region VSSHelp

        /// <summary>
        /// The Identifier of the help page resource associated with this tool window.
        /// </summary>
        public string VSSHelpId { get; set; }

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ToolWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HideOnClose = true;
            this.Name = "ToolWindow";
            this.Text = "ToolWindow";
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
    }
}
