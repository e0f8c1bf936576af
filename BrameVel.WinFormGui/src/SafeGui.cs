/*
 * Moves reads and writes of Windows Forms controls from worker threads onto the UI thread, through
 * one SynchronizationContext captured when the class is first used. Most members wrap a small
 * delegate in SynchronizationContextTrait.SafeSend. Inside it the control is checked for null and
 * disposal, then for a window handle; either the handle is created by reading Handle, or the
 * update is dropped. A few getters instead use Control.Invoke to run themselves again on the
 * control's owning thread. Init should be called on the UI thread before any worker uses the
 * class, and the three tree methods must run in the order suspend, bind, resume.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui
{
    public static class SafeGui
    {
        /// <summary>
        /// Signatures used with Control.Invoke so the getters below can call themselves again on
        /// the control's owning thread.
        /// </summary>
        private delegate int GetComboBoxSelectedIndexCallback(ComboBox comboBox);
        private delegate object GetComboBoxSelectedItemCallback(ComboBox comboBox);
        private delegate int GetTrackBarValueCallback(TrackBar trackBar);

        /// <summary>
        /// Shared by every member and set once in the static constructor. All marshalling therefore
        /// targets the thread whose context was captured when the class was first touched.
        /// </summary>
        private static SynchronizationContext syncCtx;

        static SafeGui()
        {
            // If SynchronizationContext.Current==null, create one. This usualy occures when this
            // class (or CommonUIHelper) used in Web or Console application. Otherwise
            // is never used (since it's supposed that Winform app ran it's thread from user code, so its
            // sync context had to be set).
            syncCtx = SynchronizationContext.Current;

            if (syncCtx == null)
            {
                // A WindowsFormsSynchronizationContext made here belongs to the thread running
                // this constructor. Calling Init from the UI thread at startup keeps marshalling
                // on that thread.
                syncCtx = new WindowsFormsSynchronizationContext();
            }
        }

        #region Methods based on SynchronizationContext

        public static void SafeSend(Action action, bool trackTime=false)
        {
            // Wraps the parameterless action in the object-taking callback shape the trait
            // expects, and passes null as its state.
            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    action();
                }, null);
        }

        public static void SafePost(Action action)
        {
            // Same wrapping as SafeSend, but handed to the trait's post path.
            SynchronizationContextTrait.SafePost(syncCtx,
                delegate(object obj)
                {
                    action();
                }, null);
        }

        public static T SafeSendReturnValue<T>(Func<T> func, bool trackTime=false)
        {
            // The func goes to the trait as is, so whatever it returns on the UI side becomes this
            // method's result.
            return SynchronizationContextTrait.SafeSendReturnValue<T>(syncCtx,
                func, null);
        }
        #endregion

        public static void Init()
        {
            // Does nothing, but actually initializes static constructor before
            // asynchronous opeartion is constructed.
        }

        /// <summary>
        /// Exposes the captured context so other code can marshal to the same thread as these
        /// helpers.
        /// </summary>
        public static SynchronizationContext UIContext
        {
            get { return syncCtx; }
        }

        public static void Refresh(Control control)
        {
            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    // Each helper re-checks null and disposal inside the delegate, on the UI side.
                    // A control disposed after the call was queued is skipped rather than touched.
                    if (control == null || control.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    // Reading Handle creates the window handle when it does not exist yet, so the
                    // repaint targets a created control instead of being skipped.
                    if (!control.IsHandleCreated) ptr = control.Handle;
                    control.Refresh();
                }, null);
        }

        /// <summary>
        /// Null and disposed controls are ignored silently, so a call made after the form closed
        /// does nothing rather than failing.
        /// </summary>
        public static void SetText(Control control, String text)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (control == null || control.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!control.IsHandleCreated && ParentWindowMade(control)) ptr = control.Handle;
                    control.Text = text;
                }, null);
        }

        public static void SetForeColor(TextBoxBase textBox, Color color)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (textBox == null || textBox.IsDisposed) return;
                    // Unlike the button overloads, a text box without a handle keeps its old
                    // color: the update is dropped instead of the handle being forced.
                    if (!textBox.IsHandleCreated) return;
                    textBox.ForeColor = color;
                }, null);
        }

        public static void SetBackColor(TextBoxBase textBox, Color color)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    // Same handle rule as SetForeColor for text boxes: no handle means no change.
                    if (textBox == null || textBox.IsDisposed) return;
                    if (!textBox.IsHandleCreated) return;
                    textBox.BackColor = color;
                }, null);
        }

        public static void SetForeColor(ButtonBase button, Color color)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (button == null || button.IsDisposed) return;
                    // Buttons take the other approach: the handle is forced and the color is
                    // always applied.
                    IntPtr ptr = new IntPtr();
                    if (!button.IsHandleCreated) ptr = button.Handle;
                    button.ForeColor = color;
                }, null);
        }

        public static void SetBackColor(ButtonBase button, Color color)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (button == null || button.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!button.IsHandleCreated) ptr = button.Handle;
                    button.BackColor = color;
                }, null);
        }

        public static void SetToolTip(ToolTip toolTip, Control control, String text)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    // The checks cover the target control; the ToolTip instance is passed through
                    // as given.
                    if (control == null || control.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!control.IsHandleCreated) ptr = control.Handle;
                    toolTip.SetToolTip(control, text);
                }, null);
        }

        /// <summary>
        /// A ToolStripItem has no window handle of its own, so refControl supplies the handle
        /// check. Both must be undisposed for the text to change.
        /// </summary>
        public static void SetToolStripItemText(Control refControl, ToolStripItem control, String text)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (refControl == null || refControl.IsDisposed) return;
                    if (control == null || control.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!refControl.IsHandleCreated) ptr = refControl.Handle;
                    control.Text = text;
                    // Under Mono a tool strip never widens a text box past its first layout (none while
                    // empty): the box gets a least width that holds the value, as far as its item has room.
                    // It keeps to its item's left edge, as on Windows: a Mono item centres its box anew inside
                    // the box's resize, which then puts it back where its old width was centred, so a wider
                    // box ran past its item's end and lost its last characters.
                    ToolStripTextBox box = control as ToolStripTextBox;
                    if (box != null && Type.GetType("Mono.Runtime") != null)
                    {
                        box.ControlAlign = ContentAlignment.MiddleLeft;
                        box.TextBox.MinimumSize = new Size(Math.Min(TextRenderer.MeasureText(text, box.Font).Width, box.GetPreferredSize(Size.Empty).Width), 0);
                    }
                }, null);
        }

        public static void SetToolStripItemEnabled(this Control refControl, ToolStripItem control, bool enabled)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (refControl == null || refControl.IsDisposed) return;
                    if (control == null || control.IsDisposed) return;
                    // Enabled, like BackColor below, is skipped while refControl has no handle,
                    // whereas Text and Visible force the handle instead.
                    if (!refControl.IsHandleCreated) return;
                    control.Enabled = enabled;
                }, null);
        }

        public static void SetToolStripItemVisible(Control refControl, ToolStripItem control, bool visible)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (refControl == null || refControl.IsDisposed) return;
                    if (control == null || control.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!refControl.IsHandleCreated) ptr = refControl.Handle;
                    control.Visible = visible;
                    // Available is set along with Visible so the item is also taken out of, or put
                    // back into, the strip's layout.
                    control.Available = visible;
                }, null);
        }

        public static void SetToolStripItemBackColor(this Control refControl, ToolStripItem control, Color color)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (refControl == null || refControl.IsDisposed) return;
                    if (control == null || control.IsDisposed) return;
                    if (!refControl.IsHandleCreated) return;
                    control.BackColor = color;
                }, null);
        }

        public static void ClearTextSafe(TextBoxBase control)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (control == null || control.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!control.IsHandleCreated) ptr = control.Handle;
                    // Clear empties the text box; the same force-handle rule as SetText applies.
                    control.Clear();
                }, null);
        }

        public static void SetFocus(Control control)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (control == null || control.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!control.IsHandleCreated) ptr = control.Handle;
                    // Focus is requested after any needed handle creation. A control that cannot
                    // take focus does not get it, and no result is reported.
                    control.Focus();
                }, null);
        }

        public static void SetEnable(this Control control, bool enabled)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (control == null || control.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!control.IsHandleCreated) ptr = control.Handle;
                    control.Enabled = enabled;
                }, null);
        }

        public static void SetVisible(Control control, bool visible)
        {
            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    if (control == null || control.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!control.IsHandleCreated && ParentWindowMade(control)) ptr = control.Handle;
                    control.Visible = visible;
                }, null);
        }

        /// <summary>
        /// False under Mono for a control whose parent has no window yet: Mono parks the window it
        /// makes for such a control and never moves it into the parent's window once that is made,
        /// so the control would never show. The parent makes it with its own.
        /// </summary>
        private static bool ParentWindowMade(Control control)
        {
            return control.Parent == null || control.Parent.IsHandleCreated || Type.GetType("Mono.Runtime") == null;
        }

        public static void SetTrackBarValue(TrackBar trackBar, int index)
        {
            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    if (trackBar == null || trackBar.IsDisposed) return;
                    if (!trackBar.IsHandleCreated) return;
                    // TrackBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum.
                    // For example, with range 0..10 a value of 11 fails on the UI side.
                    trackBar.Value = index;
                }, null);
        }

        public static int GetTrackBarValue(TrackBar trackBar)
        {
            // Checked before Invoke because Invoke on a disposed control throws. The check is
            // repeated on the owning thread, where disposal may have happened meanwhile.
            if (trackBar == null || trackBar.IsDisposed) return 0;
            if (trackBar.InvokeRequired)
            {
                // Off the owning thread the method runs itself again through Control.Invoke, which
                // blocks until that thread returns the value.
                GetTrackBarValueCallback d = new GetTrackBarValueCallback(GetTrackBarValue);
                return (int)trackBar.Invoke(d, new object[] { trackBar });
            }
            else
            {
                if (trackBar == null || trackBar.IsDisposed) return 0;
                // With no handle yet, the bar's Minimum is reported instead of Value; for example,
                // a 0..10 bar reads as 0.
                if (!trackBar.IsHandleCreated) return trackBar.Minimum;
                return trackBar.Value;
            }
        }

        public static void SetSelectedIndex(ListControl listControl, int index)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (listControl == null || listControl.IsDisposed) return;
                    if (!listControl.IsHandleCreated) return;
                    // An index at or past the item count throws on the UI side, while -1 clears
                    // the selection.
                    listControl.SelectedIndex = index;
                }, null);
        }

        public static void SetNumericUpDownMaximum(NumericUpDown numericUpDown, decimal maximum)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (numericUpDown == null || numericUpDown.IsDisposed) return;
                    // No handle check here, so the limit is set even on an unshown control.
                    numericUpDown.Maximum = maximum;
                }, null);
        }

        public static void SetNumericUpDownValue(NumericUpDown numericUpDown, decimal aValue)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (numericUpDown == null || numericUpDown.IsDisposed) return;
                    // NumericUpDown.Value throws outside Minimum..Maximum, so raise the limit with
                    // SetNumericUpDownMaximum first. For example, with Maximum 100, setting 150
                    // needs the maximum raised to at least 150 before this call.
                    numericUpDown.Value = aValue;
                }, null);
        }

        /// <summary>
        /// Both SetChecked overloads drop the update while the control lacks a handle, so checking
        /// an unshown control has no effect.
        /// </summary>
        public static void SetChecked(RadioButton radioButton, bool check)
        {
            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    if (radioButton == null || radioButton.IsDisposed) return;
                    if (!radioButton.IsHandleCreated) return;
                    radioButton.Checked = check;
                }, null);
        }

        public static void SetChecked(CheckBox checkBox, bool check)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (checkBox == null || checkBox.IsDisposed) return;
                    if (!checkBox.IsHandleCreated) return;
                    checkBox.Checked = check;
                }, null);
        }

        public static void SetScrollbarValue(ScrollBar scrollBar, int aValue)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (scrollBar == null || scrollBar.IsDisposed) return;
                    if (!scrollBar.IsHandleCreated) return;
                    // ScrollBar.Value throws outside Minimum..Maximum. Maximum 100 with
                    // LargeChange 10 allows setting 100 here, although user scrolling stops at 91.
                    scrollBar.Value = aValue;
                }, null);
        }

        public static void ProgressBarPerformStep(ProgressBar progressBar)
        {
            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    if (progressBar == null || progressBar.IsDisposed) return;
                    if (!progressBar.IsHandleCreated) return;
					// PerformStep adds the bar's Step and is capped at Maximum: Value 95, Step 10
					// and Maximum 100 end at 100.
					progressBar.PerformStep();
                }, null);
        }

        public static void ProgressBarSetValue(ProgressBar progressBar, int value)
        {
            if (syncCtx == null) return;

            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    if (progressBar == null || progressBar.IsDisposed) return;
                    if (!progressBar.IsHandleCreated) return;
					// Unlike PerformStep, a value outside Minimum..Maximum throws
					// ArgumentOutOfRangeException instead of being clamped.
					progressBar.Value = value;
                }, null);
        }

        public static int ProgressBarGetValue(ProgressBar progressBar)
        {

            // Returns -1 for a null, disposed or handle-less bar. A ProgressBar's Minimum cannot
            // go below 0, so -1 never matches a real value.
            Func<int> getValueCallback = delegate
            {
                if (progressBar == null || progressBar.IsDisposed) return -1;
                if (!progressBar.IsHandleCreated) return -1;
                return progressBar.Value;
            };

            // Read through the shared context rather than the bar's own Invoke, unlike
            // GetTrackBarValue. It therefore relies on syncCtx belonging to the thread that owns
            // the bar.
            return SynchronizationContextTrait.SafeSendReturnValue<int>(syncCtx, getValueCallback);
        }

        /// <summary>
        /// Maximum is set even when it falls below the current Value; the bar then lowers Value to
        /// fit.
        /// </summary>
        public static void ProgressBarSetMaximum(ProgressBar progressBar, int max)
        {
            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    if (progressBar == null || progressBar.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!progressBar.IsHandleCreated) ptr = progressBar.Handle;
					progressBar.Maximum = max;
                }, null);
        }

        /// <summary>
        /// TextProgressBar overload: its Maximum rules come from that control, and only the null,
        /// disposal and handle handling here matches the ProgressBar version.
        /// </summary>
        public static void ProgressBarSetMaximum(TextProgressBar progressBar, int max)
        {
            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    if (progressBar == null || progressBar.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!progressBar.IsHandleCreated) ptr = progressBar.Handle;
					progressBar.Maximum = max;
                }, null);
        }

        public static int ProgressBarGetMaximum(ProgressBar progressBar)
        {

            // Same -1 convention as ProgressBarGetValue, so -1 means the maximum could not be
            // read.
            Func<int> getValueCallback = delegate
            {
                if (progressBar == null || progressBar.IsDisposed) return -1;
                if (!progressBar.IsHandleCreated) return -1;
                return progressBar.Maximum;
            };

            return SynchronizationContextTrait.SafeSendReturnValue<int>(syncCtx, getValueCallback);
        }

        public static void ProgressBarSetVisible(ProgressBar progressBar, bool visible)
        {
            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    if (progressBar == null || progressBar.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!progressBar.IsHandleCreated) ptr = progressBar.Handle;
					progressBar.Visible = visible;
                }, null);
        }

        public static void SetCursor(Form form, Cursor cursor)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (form == null || form.IsDisposed) return;
                    if (!form.IsHandleCreated) return;
                    // The cursor is applied only once the form has a handle; before that the call
                    // is dropped.
                    form.Cursor = cursor;
                }, null);
        }

        public static int GetComboBoxSelectedIndex(ComboBox comboBox)
        {
            // Returns -1 for a null or disposed box but 0 for a handle-less one, so a 0 result
            // does not prove that the first item is selected.
            if (comboBox == null || comboBox.IsDisposed) return -1;
            if (comboBox.InvokeRequired)
            {
                GetComboBoxSelectedIndexCallback d = new GetComboBoxSelectedIndexCallback(GetComboBoxSelectedIndex);
                return (int)comboBox.Invoke(d, new object[] { comboBox });
            }
            else
            {
                if (comboBox == null || comboBox.IsDisposed) return -1;
                if (!comboBox.IsHandleCreated) return 0;
                return comboBox.SelectedIndex;
            }
        }

        public static void SetComboBoxSelectedIndex(ComboBox comboBox, int index)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (comboBox == null || comboBox.IsDisposed) return;
                    if (!comboBox.IsHandleCreated) return;
                    // ComboBox.SelectedIndex accepts -1 to clear the selection; any index at or
                    // past Items.Count throws.
                    comboBox.SelectedIndex = index;
                }, null);
        }

        public static Object GetComboBoxSelectedItem(ComboBox comboBox)
        {
            // Marshals like GetComboBoxSelectedIndex, but yields null for null, disposed or
            // handle-less boxes as well as for no selection.
            if (comboBox == null || comboBox.IsDisposed) return null;
            if (comboBox.InvokeRequired)
            {
                GetComboBoxSelectedItemCallback d = new GetComboBoxSelectedItemCallback(GetComboBoxSelectedItem);
                return comboBox.Invoke(d, new object[] { comboBox });
            }
            else
            {
                if (comboBox == null || comboBox.IsDisposed) return null;
                if (!comboBox.IsHandleCreated) return null;
                return comboBox.SelectedItem;
            }
        }

        public static void SetImage(PictureBox pictureBox, Image image)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (pictureBox == null || pictureBox.IsDisposed) return;
                    if (!pictureBox.IsHandleCreated) return;
                    // Assigning replaces the displayed image; the previous image is not disposed
                    // here.
                    pictureBox.Image = image;
                }, null);
        }

        public static void SetSplitContainerPanel1Collapsed(SplitContainer splitContainer, bool collapsed)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    if (splitContainer == null || splitContainer.IsDisposed) return;
                    IntPtr ptr = new IntPtr();
                    if (!splitContainer.IsHandleCreated) ptr = splitContainer.Handle;
                    // Collapsing Panel1 hides it and gives its space to Panel2.
                    splitContainer.Panel1Collapsed = collapsed;
                }, null);
        }

        /// <summary>
        /// Close and Dispose only check null and disposal. A form already disposed, for example by
        /// an earlier Close of a modeless form, is skipped.
        /// </summary>
        public static void Close(Form form)
        {
            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    if (form == null || form.IsDisposed) return;
                    form.Close();
                }, null);
        }

        public static void Dispose(Form form)
        {
            SynchronizationContextTrait.SafeSend(syncCtx, 
                delegate(object obj)
                {
                    if (form == null || form.IsDisposed) return;
                    form.Dispose();
                }, null);
        }

        /// <summary>
        /// First in a sequence of three to update the treeview.
        /// This method suspends the tree layout and
        /// stops all refresh operations on the treeview until Resume is called.
        /// </summary>
        /// <param name="treeViewAdv">A reference to the treeview control to suspend</param>
        public static void SafeTreeSuspend(TreeViewAdv treeViewAdv)
        {
            // Unlike the other helpers, this has no null or disposal checks, so callers must pass
            // a live tree. Each suspend needs a matching SafeTreeResume.
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    treeViewAdv.SuspendLayout();
                    treeViewAdv.BeginUpdate();
                }, null);
        }

        /// <summary>
        /// Second in a sequence of three to update the treeview.
        /// This method assigns a supplied model to the treeview.
        /// </summary>
        /// <param name="treeViewAdv">A reference to the treeview control</param>
        /// <param name="model">The model to be bound to the treeview</param>
        public static void SafeTreeBind(TreeViewAdv treeViewAdv, TreeModel model)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    // Clear model in order to free much more memory before attaching the new model (every day great optimization)
                    treeViewAdv.Model = null;
                    // The model is set while SafeTreeSuspend holds updates off, so the tree does
                    // not redraw in the middle of the rebind.
                    treeViewAdv.Model = model;
                }, null);
        }

        /// <summary>
        /// Third and last in a sequence of three to update the treeview.
        /// This method resumes the tree layout and refresh operations on the treeview.
        /// </summary>
        /// <param name="treeViewAdv">A reference to the treeview control to resume</param>
        public static void SafeTreeResume(TreeViewAdv treeViewAdv)
        {
            SynchronizationContextTrait.SafeSend(syncCtx,
                delegate(object obj)
                {
                    // EndUpdate runs before ResumeLayout, the reverse of the suspend order, so the
                    // pair unwinds in nesting order.
                    treeViewAdv.EndUpdate();
                    treeViewAdv.ResumeLayout();
                }, null);
        }
    }
}
