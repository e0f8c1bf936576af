/*
 * Provides a find box with a match-case option and previous/next buttons, and drives the
 * ITextSearcher that the host must assign to Searcher before any text is typed or a shortcut
 * pressed. Typing, the buttons, Ctrl+F, F3 and Shift+F3 all lead to FindNext. FindNext copies the
 * text and case setting to the searcher, runs one search, and either selects the hit or recolors
 * the box to show that nothing was found.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls.SearchPanelStuff;

namespace BrameVel.WinFormGui.Controls
{
	public class SearchPanel : UserControl
	{
		#region Ctor
		public SearchPanel()
		{
			this.InitializeComponent();
		}
		#endregion

		//=== public props ===============================================
		public ITextSearcher Searcher { get; set; }

		private Color defFindTextColor;
		private Color defFindBackColor;
		/// <summary>
		/// Colors used when a search finds nothing; the def pair is used at the start of every
		/// search and when it succeeds.
		/// </summary>
		private Color nfdFindTextColor = Color.White;
		private Color nfdFindBackColor = Color.LightCoral;

		//=== public fields ==============================================
		public bool _lastSearchWasBackward;
		/// <summary>
		/// Set through the out parameter on each search that actually runs; an empty search box
		/// leaves it unchanged.
		/// </summary>
		public bool _lastSearchLoopedAround;

		private CheckBox chkMatchCase;
		private TextBox txtLookFor;
		private Button btnFindNext;
		private Button btnFindPrevious;
		private IContainer components = null;

		#region > Events <
		/// <summary>
		/// Every edit clears the old selection and starts a fresh forward search. With an empty
		/// box, FindNext returns without searching.
		/// </summary>
		private void txtLookFor_TextChanged(object sender, EventArgs e)
		{
			// Both buttons are enabled only while there is text to look for.
			bool hasText = !string.IsNullOrEmpty(this.txtLookFor.Text);
			this.btnFindPrevious.Enabled = hasText;
			this.btnFindNext.Enabled = hasText;

			// Remove selections
			this.Searcher.RemoveSelection();

			// As we know, a text had been changed, 
			// now it's time to re-search
			this.FindNext(false);
		}

		private void btnFindPrevious_Click(object sender, EventArgs e)
		{
			this.FindNext(true);
		}
		private void btnFindNext_Click(object sender, EventArgs e)
		{
			this.FindNext(false);
		}

		/// <summary>
		/// Processes a command key.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Returning true marks the key as handled, so the shortcut does not reach other
			// controls.
			if (keyData == (Keys.F | Keys.Control))
			{
				this.txtLookFor.SelectAll();
				this.txtLookFor.Focus();
				return true;
			}
			else if (keyData == Keys.F3)
			{
				this.FindNext(false);
				return true;
			}
			else if (keyData == (Keys.F3 | Keys.Shift))
			{
				this.FindNext(true);
				return true;
			}
			else
				return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion

		#region > SetColors <
		private void SetColors(bool found)
		{
			Color newForeColor = found ? this.defFindTextColor : this.nfdFindTextColor;
			Color newBackColor = found ? this.defFindBackColor : this.nfdFindBackColor;
			this.txtLookFor.ForeColor = newForeColor;
			this.txtLookFor.BackColor = newBackColor;
		}
		#endregion

		#region > Find <
		public void FindNext(bool searchBackward)
		{
			// The colors are reset before the empty-text check, so clearing the box removes any
			// "not found" coloring.
			this.SetColors(true);

			if (string.IsNullOrEmpty(this.txtLookFor.Text))
				return;

			// The direction is recorded before the search, even if it then finds nothing.
			this._lastSearchWasBackward = searchBackward;

			// Set the searcher's props
			this.Searcher.LookFor = this.txtLookFor.Text;
			this.Searcher.MatchCase = this.chkMatchCase.Checked;

			// Do Search
			ITextRange result = this.Searcher.FindNext(searchBackward, out this._lastSearchLoopedAround);

			// A null result means no match, so the box switches to the "not found" colors.
			if (result != null)
				this.Searcher.SelectResult(result);
			else
				this.SetColors(false);
		}
		#endregion

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchPanel));
			this.chkMatchCase = new CheckBox();
			this.txtLookFor = new TextBox();
			this.btnFindNext = new Button();
			this.btnFindPrevious = new Button();
			this.SuspendLayout();
			// 
			// chkMatchCase
			// 
			resources.ApplyResources(this.chkMatchCase, "chkMatchCase");
			this.chkMatchCase.Name = "chkMatchCase";
			this.chkMatchCase.UseVisualStyleBackColor = true;
			// 
			// txtLookFor
			// 
			resources.ApplyResources(this.txtLookFor, "txtLookFor");
			this.txtLookFor.Name = "txtLookFor";
			this.txtLookFor.TextChanged += this.txtLookFor_TextChanged;
			// 
			// btnFindNext
			// 
			resources.ApplyResources(this.btnFindNext, "btnFindNext");
			this.btnFindNext.Name = "btnFindNext";
			this.btnFindNext.UseVisualStyleBackColor = true;
			this.btnFindNext.Click += this.btnFindNext_Click;
			// 
			// btnFindPrevious
			// 
			resources.ApplyResources(this.btnFindPrevious, "btnFindPrevious");
			this.btnFindPrevious.Name = "btnFindPrevious";
			this.btnFindPrevious.UseVisualStyleBackColor = true;
			this.btnFindPrevious.Click += this.btnFindPrevious_Click;
			// 
			// SearchPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.chkMatchCase);
			this.Controls.Add(this.txtLookFor);
			this.Controls.Add(this.btnFindNext);
			this.Controls.Add(this.btnFindPrevious);
			this.Name = "SearchPanel";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
