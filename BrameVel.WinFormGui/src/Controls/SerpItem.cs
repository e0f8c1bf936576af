/*
 * Renders a page's title, path and description as a search-result preview inside fixed-size boxes.
 * It shortens the title and description to what fits and shows a "characters shown out of total"
 * counter beside each. A controller calls SetContent: the title is cut word by word on a single
 * line by trial measurement, while the description is measured once on wrapped lines, converted to
 * whole words and then shortened with " ..." until it fits. Both paths collapse whitespace runs to
 * single spaces before measuring, and the tooltips always carry the unaltered text. The control
 * starts hidden until SetVisible(true).
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
	public class SerpItem : UserControl, ISerpItemView
	{
	    /// <summary>
	    /// Set only through the Controller property, which casts; it must be assigned before the
	    /// title link is clicked.
	    /// </summary>
	    private SerpItemController controller;
        
	    /// <summary>
	    /// Created in the constructor rather than added to components, so Dispose releases these
	    /// fonts and tooltips itself.
	    /// </summary>
	    private readonly Font fontTitle;
		private readonly Font fontDescription;
		private readonly Font fontPath;
		private readonly ToolTip tipTitle;
		private readonly ToolTip tipDescription;

		private Label lblPath;
		private TextBox txtDescriptionCounter;
		private TextBox txtTitleCounter;
		private TextBox txtDescription;
		private LinkLabel lnkTitle;
		private System.ComponentModel.IContainer components = null;

		public SerpItem()
		{
			InitializeComponent();

			fontTitle = new Font("Arial",18,GraphicsUnit.Pixel);
			fontDescription = new Font("Arial",13,GraphicsUnit.Pixel);
            fontPath = new Font("Arial", 14, GraphicsUnit.Pixel);

		    tipTitle = new ToolTip();
            tipDescription = new ToolTip();

			// Pixel-sized fonts replace the designer fonts; measurement later uses control.Font,
			// so these sizes decide how much text fits.
			lnkTitle.Font = fontTitle;
			txtDescription.Font = fontDescription;
            lblPath.Font = fontPath;
            SafeGui.SetText(lnkTitle, string.Empty);
            SafeGui.SetText(txtDescription, string.Empty);
            SafeGui.SetText(lblPath, string.Empty);
            lnkTitle.LinkColor = Color.FromArgb(30,15,190);
			txtDescription.ForeColor = Color.FromArgb( 84, 84, 84 );
			lblPath.ForeColor = Color.FromArgb(0, 102, 33);
            // Hidden until a caller passes true to SetVisible.
            SafeGui.SetVisible(this, false);
		}

		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (fontTitle != null)
                    fontTitle.Dispose();
                if (fontDescription != null)
                    fontDescription.Dispose();
                if (fontPath != null)
                    fontPath.Dispose();
                if (tipTitle != null)
                    tipTitle.Dispose();
                if (tipDescription != null)
                    tipDescription.Dispose();
            }
		    if( disposing && components != null )
		    {
		        components.Dispose();
		    }
		    base.Dispose( disposing );
		}

		#region ISerpItemView Members

        public void SetVisible(bool visible)
        {
            SafeGui.SetVisible(this, visible);
        }

        public void SetContent(string title, string description, string pagePath)
        {
            SafeGui.SetText(lblPath, pagePath);
            // Title and description use different strategies: the title never breaks mid-word and
            // stays on one line, while the description wraps within the box height.
            SetMeasuredStringCannotTruncateWords(lnkTitle, title, txtTitleCounter, tipTitle);
            SetMeasuredString(txtDescription, description, txtDescriptionCounter, tipDescription, false);
        }

        #endregion

        private void SetMeasuredStringCannotTruncateWords(Control control, string text,
         TextBox txtCounter, ToolTip toolTip)
		{
            SafeGui.SetToolTip(toolTip, control, text);

			// A null or empty text clears both the box and its counter.
			if (string.IsNullOrEmpty(text)) 
			{
				SafeGui.SetText(control, string.Empty);
                SafeGui.SetText(txtCounter, string.Empty);
			}
			else 
			{
				// Whitespace-only text yields no tokens, so the loop below runs once with i = 0,
				// shows an empty string and the counter reports 0 of 0.
				string[] toks = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				StringFormat format = new StringFormat(StringFormat.GenericTypographic);
				format.FormatFlags |= StringFormatFlags.NoWrap;
				string full = string.Join(" ", toks);

				SizeF layoutSize = control.ClientSize;
				const string ellipsis = " ...";

				string display = string.Empty;
				int count = 0;
				// Starts with all tokens and drops one from the end per pass until the candidate
				// fits the client width.
				int i = toks.Length;
                
                using (Graphics g = control.CreateGraphics())
                {
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;
                    g.PageUnit = GraphicsUnit.Pixel;

                    for (; i >= 0; i--)
                    {
                        display = string.Join(" ", toks, 0, i);
                        // count is taken before the ellipsis is appended, so the counter reports
                        // only page characters; e.g. if "Alpha Beta Gamma" is too wide, i = 2
                        // gives "Alpha Beta ..." with count 10 of 16.
                        count = display.Length;

                        if (i < toks.Length) display += ellipsis;

                        SizeF sizeDisplay;

                        try
                        {
                            sizeDisplay = g.MeasureString(display, control.Font, layoutSize, format);
                        }
                        catch (System.Runtime.InteropServices.ExternalException)
                        {
                            // sometimes we will get 
                            //"A Generic Error occurred in GDI+."
                            sizeDisplay = SizeF.Empty;
                        }

                        // A failed GDI+ measurement yields zero width, so that candidate is
                        // accepted; if even " ..." at i = 0 is too wide, the loop ends with
                        // display " ..." and count 0.
                        if (sizeDisplay.Width <= layoutSize.Width)
                        {
                            break;
                        }
                    }
                }
                
                format.Dispose();
                SafeGui.SetText(control, display);

				// full.Length is the normalized length, so repeated spaces or line breaks in the
				// source text are not counted.
				string charsShown = string.Format(CultureInfo.CurrentCulture, Strings.CharsShownOutOf, count, full.Length);
                SafeGui.SetText(txtCounter, charsShown);
			}
		}

        private void SetMeasuredStringCanTruncateWords(Control control, string text,
            TextBox txtCounter, ToolTip toolTip)
        {
            SafeGui.SetToolTip(toolTip, control, text);

            if (string.IsNullOrEmpty(text))
            {
                SafeGui.SetText(control, string.Empty);
                SafeGui.SetText(txtCounter, string.Empty);
            }
            else
            {
                string[] toks = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                StringFormat format = new StringFormat(StringFormat.GenericTypographic);
                format.FormatFlags |= StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisCharacter;
                string full = string.Join(" ", toks);

                SizeF layoutSize = control.ClientSize;
                
                int count;
                int linesFiled;

                using (Graphics g = control.CreateGraphics())
                {
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;
                    g.PageUnit = GraphicsUnit.Pixel;

                    // The out count is the number of characters the measurement fitted, which may
                    // end inside a word; the full text is set and left to the control's own
                    // ellipsis.
                    HtmlSuggestionsForm.SafeMeasureString(g, full, control.Font, layoutSize, format, out count, out linesFiled);
                }

                lnkTitle.AutoEllipsis = true;
                SafeGui.SetText(control, full);

                string charsShown = string.Format(CultureInfo.CurrentCulture, Strings.CharsShownOutOf, count, full.Length);
                SafeGui.SetText(txtCounter, charsShown);
            }
        }

		private void SetMeasuredString(Control control, string text, TextBox txtCounter, ToolTip toolTip, bool singleLine)
		{
            SafeGui.SetToolTip(toolTip, control, text);

			if (string.IsNullOrEmpty(text)) 
			{
                SafeGui.SetText(control, string.Empty);
                SafeGui.SetText(txtCounter, string.Empty);
			} 
			else 
			{
				string[] toks = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				string full = string.Join(" ", toks);

				StringFormat format = new StringFormat(StringFormat.GenericTypographic);

				// The description call passes false: LineLimit lays out only lines that fit wholly
				// in the box height, so the fitted count stops at the last complete line.
				if (singleLine)
					format.FormatFlags |= StringFormatFlags.NoWrap;
				else 
					format.FormatFlags |= StringFormatFlags.LineLimit;

                SizeF layoutSize = control.ClientSize;
                // Measures against one pixel less than the client width.
                layoutSize.Width -= 1;

                string display;
                int count;
                int linesFiled;

                using (Graphics g = control.CreateGraphics())
                {
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;
                    g.PageUnit = GraphicsUnit.Pixel;

                    SizeF sizeFull = HtmlSuggestionsForm.SafeMeasureString(g, full, control.Font, layoutSize,
                        format, out count, out linesFiled);

                    // Everything fit, so the text is shown unshortened.
                    if (count == full.Length)
                    {
                        display = full;
                    }
                    else
                    {
	                    // Converts the fitted character count into whole words, then shrinks
	                    // further until those words plus " ..." fit.
	                    int toksQty = GetFittingToks(toks, count);
                        display = GetFittingText(toks, toksQty, g, control, format);
                        count = display.Length - " ...".Length;
                    }
                }

				format.Dispose();
				SafeGui.SetText(control, display);

				// The counter uses the page characters in the display, not counting the
				// appended ellipsis.
				string charsShown = string.Format(CultureInfo.CurrentCulture, Strings.CharsShownOutOf, count, full.Length);
				SafeGui.SetText(txtCounter, charsShown);
			}
		}


        /// <summary>
        /// Tries the first count tokens plus " ..." and drops one token per pass, accepting a
        /// candidate only when the measured fitted characters cover all of it; measures against the
        /// full ClientSize with the caller's format.
        /// </summary>
        private string GetFittingText(string[] toks, int count, Graphics g, Control control, StringFormat stringFormat)
		{
			const string ellipsis = " ...";

		    for (; count >= 0; count--)
		    {
		        string text = string.Join(" ", toks, 0, count) + ellipsis;

                // wanted:
                int wantedChars;
                int wantedLines;
                SizeF wantedSize = HtmlSuggestionsForm.SafeMeasureString(g, text, control.Font,
                    control.ClientSize, stringFormat, out wantedChars, out wantedLines);

                if (wantedChars >= text.Length) return text;
		    }
            // Reached only when even " ..." alone does not fit, the same string the count 0 pass
            // tried.
            return ellipsis;
        }

	    /// <summary>
	    /// Returns how many leading tokens, joined by single spaces, stay within charactersFitted;
	    /// e.g. tokens ab, cde, f with 7 fitted: 2, then 6, then 8 exceeds 7, so 2 is returned; a
	    /// first token longer than the limit gives 0.
	    /// </summary>
	    private int GetFittingToks(string[] toks, int charactersFitted)
	    {
            int charsFound = 0;
	        int index = 0;

	        for (; index < toks.Length; index++)
	        {
	            string tok = toks[index];
	            string fullToken = index == 0 ? tok : " " + tok;
	            if (charsFound + fullToken.Length > charactersFitted)
	            {
                    break;
	            }
	            charsFound += fullToken.Length;
	        }

	        return index;
	    }

        private void lnkTitle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Raises the help event first, then the controller handles the click with this
            // control's window handle.
            TheApp.Instance.RaiseVSSHelpEvent("SingleSerpPreview_lnkTitle");
            controller.LinkClicked(Handle);
        }

        #region IView Members


        public IController Controller
        {
            get { return controller; }
            // The cast throws InvalidCastException for any controller that is not a
            // SerpItemController.
            set { controller = (SerpItemController)value; }
        }

        #endregion

        /// <summary>
        /// Each click handler only raises a help event keyed to the clicked part of the preview.
        /// </summary>
        private void lblPath_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("SingleSerpPreview_lblPath");
        }

        private void txtDescription_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("SingleSerpPreview_txtDescription");
        }

        private void txtTitleCounter_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("SingleSerpPreview_txtTitleCounter");
        }

        private void txtDescriptionCounter_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("SingleSerpPreview_txtDescriptionCounter");
        }

        private void SerpItem_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("SingleSerpPreview");
        }

        /// <summary>
        /// Title, path and description are stacked in a 592-pixel column on the left with the two
        /// read-only counters on the right; fonts and placeholder texts set here are replaced in
        /// the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPath = new Label();
            this.txtDescriptionCounter = new TextBox();
            this.txtTitleCounter = new TextBox();
            this.txtDescription = new TextBox();
            this.lnkTitle = new LinkLabel();
            this.SuspendLayout();
            // 
            // lblPath
            // 
            this.lblPath.AutoEllipsis = true;
            this.lblPath.BackColor = Color.Transparent;
            this.lblPath.Location = new Point(13, 30);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new Size(592, 18);
            this.lblPath.TabIndex = 9;
            this.lblPath.Text = "Page Path";
            this.lblPath.Click += new EventHandler(this.lblPath_Click);
            // 
            // txtDescriptionCounter
            // 
            this.txtDescriptionCounter.Location = new Point(627, 46);
            this.txtDescriptionCounter.Name = "txtDescriptionCounter";
            this.txtDescriptionCounter.ReadOnly = true;
            this.txtDescriptionCounter.Size = new Size(333, 20);
            this.txtDescriptionCounter.TabIndex = 8;
            this.txtDescriptionCounter.Click += new EventHandler(this.txtDescriptionCounter_Click);
            // 
            // txtTitleCounter
            // 
            this.txtTitleCounter.Location = new Point(627, 12);
            this.txtTitleCounter.Name = "txtTitleCounter";
            this.txtTitleCounter.ReadOnly = true;
            this.txtTitleCounter.Size = new Size(333, 20);
            this.txtTitleCounter.TabIndex = 7;
            this.txtTitleCounter.Click += new EventHandler(this.txtTitleCounter_Click);
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = Color.White;
            this.txtDescription.BorderStyle = BorderStyle.None;
            this.txtDescription.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtDescription.Location = new Point(13, 48);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new Size(592, 40);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.Text = "Page MetaDescription";
            this.txtDescription.Click += new EventHandler(this.txtDescription_Click);
            // 
            // lnkTitle
            // 
            this.lnkTitle.BackColor = Color.Transparent;
            this.lnkTitle.LinkBehavior = LinkBehavior.HoverUnderline;
            this.lnkTitle.Location = new Point(13, 9);
            this.lnkTitle.Name = "lnkTitle";
            this.lnkTitle.Size = new Size(592, 22);
            this.lnkTitle.TabIndex = 6;
            this.lnkTitle.TabStop = true;
            this.lnkTitle.Text = "Page Title";
            this.lnkTitle.UseMnemonic = false;
            this.lnkTitle.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkTitle_LinkClicked);
            // 
            // SerpItem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.lnkTitle);
            this.Controls.Add(this.txtDescriptionCounter);
            this.Controls.Add(this.txtTitleCounter);
            this.Controls.Add(this.txtDescription);
            this.Name = "SerpItem";
            this.Size = new Size(978, 96);
            this.Click += new EventHandler(this.SerpItem_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
