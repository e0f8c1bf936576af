/*
 * A progress bar that paints a text caption over itself: after each paint it formats Value,
 * Maximum, the percentage and an optional action text, and draws the result centred. It acts as
 * its own ITextProgressBarView and creates a TextProgressBarController on construction that links
 * back to it. Reads and writes of value and maximum go through SafeGui.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Controls
{
    public class TextProgressBar : ProgressBar, ITextProgressBarView
    {
        private TextProgressBarController controller;
        /// <summary>
        /// The controller's constructor assigns itself to Controller, so the field holds that same
        /// instance afterwards.
        /// </summary>
        public TextProgressBar() { controller = new TextProgressBarController(this); }
        public TextProgressBarController Controller { get { return controller; } set { controller = value; } }

        // to prevent flickering
        protected override CreateParams CreateParams
        {
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                CreateParams cp = base.CreateParams;
                // The extra window style is added only on Windows NT with major version 6 or
                // higher; other systems get the base parameters unchanged.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
                    cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The text is drawn after base processing of message 0x000F, so it lands on top of the
            // bar that was just painted.
            if (m.Msg == 0x000F)
            {
                decimal perc = SuggestionsHelper.GetPerc(Value, Maximum);
                string action = string.Empty;
                if (!string.IsNullOrEmpty(ActionText))
                {
                    action = ActionText + " ";
                }
                if (ShowPercentageOnly)
                {
                    // The percent format multiplies by 100, so with action "Fetching" and perc
                    // 0.256 the caption reads "Fetching 25.6%".
                    this.Text = string.Format(CultureInfo.CurrentCulture, "{1}{0:0.##%}", perc, action);
                }
                else
                {
                    // The arguments map to the mask as {0} value, {1} maximum, {2} percentage and
                    // {3} action text; the default mask gives "Fetching 30 / 120 (25%)" for value
                    // 30, maximum 120 and perc 0.25.
                    this.Text = string.Format(CultureInfo.CurrentCulture, TextMask,
                      Value, Maximum, perc, action);
                }
                using (Graphics g = CreateGraphics())
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    SizeF textSize = g.MeasureString(Text, Font);
                    // Centres the text by subtracting the measured text size from the control size
                    // and halving each difference.
                    g.DrawString(Text, Font, brush, (this.Width - textSize.Width) / 2,
                                (this.Height - textSize.Height) / 2);
                }
            }
        }

        public void SetMaximum(int top)
        {
            SafeGui.ProgressBarSetMaximum(this, top);
        }
        public int GetMaximum()
        {
            return SafeGui.ProgressBarGetMaximum(this);
        }

        public void SetValue(int fetched)
        {
            SafeGui.ProgressBarSetValue(this, fetched);
        }
        public int GetValue()
        {
            return SafeGui.ProgressBarGetValue(this);
        }
        /// <summary>
        /// These are aliases for SetMaximum and SetValue.
        /// </summary>
        public void ProgressBarSetMaximum(int max) { SetMaximum(max); }
        public void ProgressBarSetValue(int value) { SetValue(value); }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public string TextMask
        {
            get { return textMask; }
            // Refresh repaints the bar so a new mask shows at once; the Font setter does the same.
            set { textMask = value; this.Refresh(); }
        }
        private string textMask = "{3}{0} / {1} ({2:0.##%})";
        public bool ShowPercentageOnly { get; set; }
        public string ActionText { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; this.Refresh(); }
        }

        /// <summary>
        /// Reports whether this bar itself has been disposed.
        /// </summary>
        public bool IsFormDisposed { get { return IsDisposed; } }
    }
}
