/*
 * Bottom-docked window that keeps a bounded log of crawl output messages. The controller pushes
 * batches through AppendText, which marshals onto the UI thread and either appends the batch or
 * rebuilds the text so that only the newest topLines rows remain.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Tools
{
    /// <summary>
    /// Window for crawling output informations
    /// </summary>
    public class OutputWindow : ToolWindow, IOutputWindowView, ICloseView
    {
        #region Fields

        private OutputWindowController controller;
        #endregion

        public OutputWindow()
        {
            InitializeComponent();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            this.controller.OnFormClosed();
        }

        #region IOutputWindowView Members

        public void AppendText(OutputMessages rows, int topLines)
        {
            AppendLine(txtOutput, rows, topLines);
        }
        #endregion

        /// <summary>
        /// An empty batch returns before any marshaling. The work is sent synchronously to the UI
        /// context, so the caller waits until the text area is updated.
        /// </summary>
        private void AppendLine(CustomTextArea control, OutputMessages rows, int topLines)
        {
            if (rows.Count == 0) return;

            SynchronizationContextTrait.SafeSend(SafeGui.UIContext, delegate (object obj)
            {
                // The control may be disposed between the call and its execution on the UI thread.
                if (control == null || control.IsDisposed) return;
                IntPtr wHandle = IntPtr.Zero;
                // Reading Handle forces the handle to be created, so Lines and SetLines run
                // against a real window.
                if (!control.IsHandleCreated) wHandle = control.Handle;

                var mergedRows = control.Lines;
                var allRows = rows.Count + mergedRows.Count;
                // If merged rows count if greather than topLines, we remove the upper rows to preserve the topLines
                int linesToDelete = allRows - topLines;
                bool needToClear = linesToDelete > 0;

                OutputMessages clearedRows;
                if (needToClear)
                {
                    clearedRows = new OutputMessages();
                    clearedRows.AddRange(mergedRows);
                    clearedRows.AddRange(rows);
                    clearedRows.Skip(linesToDelete);
                }
                else
                {
                    clearedRows = rows;
                }
                // The flag tells SetLines whether the rows are a combined list or only the new
                // batch.
                control.SetLines(clearedRows, needToClear);
            }, null);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputWindow));
            txtOutput = new CustomTextArea();
            SuspendLayout();
            // 
            // txtOutput
            // 
            txtOutput.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(txtOutput, "txtOutput");
            txtOutput.Name = "txtOutput";
            txtOutput.ReadOnly = true;
            // 
            // OutputWindow
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(txtOutput);
            DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
            Name = "OutputWindow";
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        private CustomTextArea txtOutput;
        private IContainer components = null;

        #region IViewForm Members
        public bool IsFormDisposed => IsDisposed;

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }
        #endregion

        /// <summary>
        /// Always false, since this window has no child control whose disposal the controller
        /// checks.
        /// </summary>
        public bool IsSomethingDisposed()
        {
            return false;
        }

        public IController Controller
        {
            get { return controller; }
            set { controller = (OutputWindowController)value; }
        }
    }
}
