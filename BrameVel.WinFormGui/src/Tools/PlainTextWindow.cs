/*
 * Displays the plain text of a crawled page in a read-only, searchable text box, with the page
 * address in the toolbar and letter, word and sentence counts beside it. The window is the passive
 * view of PlainTextWindowController. The controller pushes text and counters in through the
 * view-contract methods, and checks IsToolVisible and IsSomethingDisposed before it does so.
 * Loading waits until the window is actually shown, either on Enter or when a docking change
 * reveals it. Both paths call LoadContent, which does nothing unless content is pending. Clicks on
 * labels, boxes and the search panel are passed to the controller, which raises a help topic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls.SearchPanelStuff;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
    public class PlainTextWindow : ToolWindow, IPlainTextWindowView, IView
    {
        /// <summary>
        /// Assigned through the Controller property when a PlainTextWindowController is constructed
        /// with this window; every handler below relies on it.
        /// </summary>
        PlainTextWindowController controller;

        public PlainTextWindow()
        {
            InitializeComponent();
            DockStateChanged += PlainTextWindow_DockStateChanged;
            // Must follow InitializeComponent, which sets Searcher to null; the searcher works on
            // the page-text box, so the search panel finds matches in the displayed text.
            searchPanel.Searcher = new PlainTextBoxSearcher(textBox);
        }

        #region Visual Studio .NET generated methods
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
              if (components != null)
                {
                components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Designer generated code

        /// <summary>
        /// Read-only page text; HideSelection is off, so a selection stays visible after focus
        /// leaves the box, for example while typing in the search panel.
        /// </summary>
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Label lblWords;
        private System.Windows.Forms.TextBox txtWords;
        private System.Windows.Forms.TextBox txtSentences;
        private System.Windows.Forms.Label lblSentences;
        private System.Windows.Forms.TextBox txtLetters;
        private System.Windows.Forms.Label lblLetters;
        private BrameVel.WinFormGui.Controls.SearchPanel searchPanel;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel tsLblUrl;
        private BrameVel.WinFormGui.Controls.ToolStripSpringTextBox tsTxtUrl;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlainTextWindow));
            this.textBox = new System.Windows.Forms.TextBox();
            this.lblWords = new System.Windows.Forms.Label();
            this.txtWords = new System.Windows.Forms.TextBox();
            this.txtSentences = new System.Windows.Forms.TextBox();
            this.lblSentences = new System.Windows.Forms.Label();
            this.txtLetters = new System.Windows.Forms.TextBox();
            this.lblLetters = new System.Windows.Forms.Label();
            this.searchPanel = new BrameVel.WinFormGui.Controls.SearchPanel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsLblUrl = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtUrl = new BrameVel.WinFormGui.Controls.ToolStripSpringTextBox();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox
            // 
            resources.ApplyResources(this.textBox, "textBox");
            this.textBox.BackColor = System.Drawing.SystemColors.Window;
            this.textBox.HideSelection = false;
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.TabStop = false;
            this.textBox.Click += new System.EventHandler(this.textBox_Click);
            // 
            // lblWords
            // 
            resources.ApplyResources(this.lblWords, "lblWords");
            this.lblWords.Name = "lblWords";
            this.lblWords.Click += new System.EventHandler(this.lblWords_Click);
            // 
            // txtWords
            // 
            resources.ApplyResources(this.txtWords, "txtWords");
            this.txtWords.Name = "txtWords";
            this.txtWords.ReadOnly = true;
            this.txtWords.Click += new System.EventHandler(this.txtWords_Click);
            // 
            // txtSentences
            // 
            resources.ApplyResources(this.txtSentences, "txtSentences");
            this.txtSentences.Name = "txtSentences";
            this.txtSentences.ReadOnly = true;
            this.txtSentences.Click += new System.EventHandler(this.txtSentences_Click);
            // 
            // lblSentences
            // 
            resources.ApplyResources(this.lblSentences, "lblSentences");
            this.lblSentences.Name = "lblSentences";
            this.lblSentences.Click += new System.EventHandler(this.lblSentences_Click);
            // 
            // txtLetters
            // 
            resources.ApplyResources(this.txtLetters, "txtLetters");
            this.txtLetters.Name = "txtLetters";
            this.txtLetters.ReadOnly = true;
            this.txtLetters.Click += new System.EventHandler(this.txtLetters_Click);
            // 
            // lblLetters
            // 
            resources.ApplyResources(this.lblLetters, "lblLetters");
            this.lblLetters.Name = "lblLetters";
            this.lblLetters.Click += new System.EventHandler(this.lblLetters_Click);
            // 
            // searchPanel
            // 
            resources.ApplyResources(this.searchPanel, "searchPanel");
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Searcher = null;
            this.searchPanel.Click += new System.EventHandler(this.searchPanel_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblUrl,
            this.tsTxtUrl});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tsLblUrl
            // 
            this.tsLblUrl.Name = "tsLblUrl";
            resources.ApplyResources(this.tsLblUrl, "tsLblUrl");
            this.tsLblUrl.Click += new System.EventHandler(this.tsLblUrl_Click);
            // 
            // tsTxtUrl
            // 
            this.tsTxtUrl.Name = "tsTxtUrl";
            this.tsTxtUrl.ReadOnly = true;
            resources.ApplyResources(this.tsTxtUrl, "tsTxtUrl");
            this.tsTxtUrl.Click += new System.EventHandler(this.tsTxtUrl_Click);
            // 
            // PlainTextWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.searchPanel);
            this.Controls.Add(this.txtLetters);
            this.Controls.Add(this.lblLetters);
            this.Controls.Add(this.txtSentences);
            this.Controls.Add(this.lblSentences);
            this.Controls.Add(this.txtWords);
            this.Controls.Add(this.lblWords);
            this.Controls.Add(this.textBox);
            this.Name = "PlainTextWindow";
            this.Enter += new System.EventHandler(this.PlainTextWindow_Enter);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion //Designer generated code

        #endregion //Visual Studio .NET generated methods

        void PlainTextWindow_DockStateChanged(object sender, EventArgs e)
        {
            // Loads only if content is pending, this is the current right-hand tool, and the pane
            // is docked rather than auto-hidden; otherwise loading waits until the window is
            // entered.
            if (controller.NeedsToBeLoaded() && IsToolVisible() && Pane != null && !Pane.IsAutoHide)
            {
                controller.LoadContent();
            }
        }

        //begin required by the view contract.
        public bool IsSomethingDisposed()
        {
            return textBox.IsDisposed;
        }

        public bool IsToolVisible()
        {
            // Visible here means being the tool TabToolsOrchestrator currently holds as
            // CurrentRightTool, not the Form's Visible flag.
            return this == TabToolsOrchestrator.CurrentRightTool;
        }

        public void DisplayPlainText(string resourceUrl, string text)
        {
            SafeGui.SetToolStripItemText(toolStrip, tsTxtUrl, resourceUrl);
            SafeGui.SetText(textBox, text);
        }

        public void DisplayUICounters(int letters, int words, int sentences)
        {
            SafeGui.SetText(txtLetters, letters.ToString(System.Globalization.CultureInfo.CurrentCulture));
            SafeGui.SetText(txtWords, words.ToString(System.Globalization.CultureInfo.CurrentCulture));
            SafeGui.SetText(txtSentences, sentences.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

        public void ClearUICounters()
        {
            // Left blank rather than zero, so a page without a readability item does not appear to
            // have zero words.
            SafeGui.SetText(txtLetters, string.Empty);
            SafeGui.SetText(txtWords, string.Empty);
            SafeGui.SetText(txtSentences, string.Empty);
        }
        //end required by the view contract.

        private void PlainTextWindow_Enter(object sender, EventArgs e)
        {
            // Entering the window loads whatever SetContent left pending; when nothing is pending,
            // LoadContent returns at once.
            controller.LoadContent();
        }

        #region IView Members

        public IController Controller
        {
            get
            {
                return controller;
            }
            set
            {
                // Throws InvalidCastException if a controller of another type is assigned.
                controller = (PlainTextWindowController)value;
            }
        }
        #endregion

        /// <summary>
        /// Each label and its value box raise the same help topic, so a click anywhere on one
        /// counter row gives the same help.
        /// </summary>
        private void tsLblUrl_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PageUrl();
        }

        private void tsTxtUrl_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PageUrl();
        }

        private void lblWords_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Words();
        }

        private void txtWords_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Words();
        }

        private void lblSentences_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Sentences();
        }

        private void txtSentences_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Sentences();
        }

        private void lblLetters_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Characters();
        }

        private void txtLetters_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Characters();
        }

        private void textBox_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_TextViewer();
        }

        private void searchPanel_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_SearchPanel();
        }
    }
}
