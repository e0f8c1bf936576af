/*
 * Shows the help-panel options: a show-at-startup check box and a choice between two colour
 * themes, each with a live HelpPreview sample. The constructor builds a
 * HelpPreferencesFormController and then overrides the designer's system colours on both previews.
 * Every check-box or radio change marks the controller dirty. The view properties translate
 * between the controls and the "Modern"/"Vintage" theme strings that the controller loads and
 * saves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class HelpPreferencesForm : Form, IHelpPreferencesFormView, IOptionsForm
    {
        private HelpPreferencesFormController controller;
        private CheckBox chkShowHelpAtStartup;
        private HelpPreview hpModern;
        private HelpPreview hpVintage;
        private RadioButton rbModern;
        private RadioButton rbVintage;
        private GroupBox grbTheme;
        private System.ComponentModel.IContainer components = null;

        public HelpPreferencesForm()
        {
            InitializeComponent();

            // The preview colours below are assigned after InitializeComponent, so they replace
            // the SystemColors values the designer sets on both previews.
            controller = new HelpPreferencesFormController(this);

            // vintage
            this.hpVintage.BackColor = Color.FromArgb(255, 255, 255, 224);
            // The vintage preview uses one background for the body and all three heading levels,
            // with black heading text.
            this.hpVintage.BackColorH1 = Color.FromArgb(255, 255, 255, 224);
            this.hpVintage.ForeColorH1 = Color.FromKnownColor(KnownColor.Black);
            this.hpVintage.BackColorH2 = Color.FromArgb(255, 255, 255, 224);
            this.hpVintage.ForeColorH2 = Color.FromKnownColor(KnownColor.Black);
            this.hpVintage.BackColorH3 = Color.FromArgb(255, 255, 255, 224);
            this.hpVintage.ForeColorH3 = Color.FromKnownColor(KnownColor.Black);

            // modern
            this.hpModern.BackColor = Color.FromKnownColor(KnownColor.White);
            // The modern preview has a white body; H1 and H2 use one accent colour as background
            // with white text, and H3 reverses this to white background with accent text.
            this.hpModern.BackColorH1 = Color.FromArgb(81, 170, 39);
            this.hpModern.ForeColorH1 = Color.FromKnownColor(KnownColor.White);
            this.hpModern.BackColorH2 = Color.FromArgb(81, 170, 39);
            this.hpModern.ForeColorH2 = Color.FromKnownColor(KnownColor.White);
            this.hpModern.BackColorH3 = Color.FromKnownColor(KnownColor.White);
            this.hpModern.ForeColorH3 = Color.FromArgb(81, 170, 39);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            controller.OnLoad();
        }

        #region Event Handlers

        /// <summary>
        /// Any toggle marks the page dirty, including changes caused when OnLoad assigns stored
        /// values, because these handlers do not check whether the value really changed.
        /// </summary>
        private void chkShowHelpAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            controller.IsDirty = true;
        }

        private void rbModern_CheckedChanged(object sender, EventArgs e)
        {
            controller.IsDirty = true;
        }

        /// <summary>
        /// Switching theme fires CheckedChanged on both radio buttons, one unchecking and one
        /// checking. Both only set the same flag.
        /// </summary>
        private void rbVintage_CheckedChanged(object sender, EventArgs e)
        {
            controller.IsDirty = true;
        }
        #endregion

        #region IHelpPreferencesFormView Members

        public bool CheckbShowHelpDataChecked
        {
            get { return this.chkShowHelpAtStartup.Checked; }
            set { this.chkShowHelpAtStartup.Checked = value; }
        }

        public string HelpTheme
        {
            get
            {
                // Only two strings are ever returned; any state other than Modern checked reads as
                // "Vintage".
                return (this.rbModern.Checked) ? "Modern" : "Vintage";
            }
            set
            {
                // Null or empty falls back to Modern, and any other unrecognised string selects
                // Vintage. For example, "Classic" selects Vintage and is saved back as "Vintage".
                if (value == "Modern" || string.IsNullOrEmpty(value))
                    this.rbModern.Checked = true;
                else
                    this.rbVintage.Checked = true;
            }
        }
        #endregion

        #region IOptionsForm Members

        /// <summary>
        /// Delegates to the controller, which reports false until OnLoad has run.
        /// </summary>
        public bool IsDirty
        {
            get { return controller.IsDirty; }
        }

        public void UpdateState(global::BrameVel.WinFormGui.Persistence.AppState appState)
        {
            controller.UpdateState(appState);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpPreferencesForm));
            this.chkShowHelpAtStartup = new System.Windows.Forms.CheckBox();
            this.rbModern = new System.Windows.Forms.RadioButton();
            this.rbVintage = new System.Windows.Forms.RadioButton();
            this.grbTheme = new System.Windows.Forms.GroupBox();
            this.hpModern = new BrameVel.WinFormGui.Controls.HelpPreview();
            this.hpVintage = new BrameVel.WinFormGui.Controls.HelpPreview();
            this.grbTheme.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkShowHelpAtStartup
            // 
            resources.ApplyResources(this.chkShowHelpAtStartup, "chkShowHelpAtStartup");
            this.chkShowHelpAtStartup.Name = "chkShowHelpAtStartup";
            this.chkShowHelpAtStartup.UseVisualStyleBackColor = true;
            this.chkShowHelpAtStartup.CheckedChanged += new System.EventHandler(this.chkShowHelpAtStartup_CheckedChanged);
            // 
            // rbModern
            // 
            resources.ApplyResources(this.rbModern, "rbModern");
            this.rbModern.Name = "rbModern";
            this.rbModern.TabStop = true;
            this.rbModern.UseVisualStyleBackColor = true;
            this.rbModern.CheckedChanged += new System.EventHandler(this.rbModern_CheckedChanged);
            // 
            // rbVintage
            // 
            resources.ApplyResources(this.rbVintage, "rbVintage");
            this.rbVintage.Name = "rbVintage";
            this.rbVintage.TabStop = true;
            this.rbVintage.UseVisualStyleBackColor = true;
            this.rbVintage.CheckedChanged += new System.EventHandler(this.rbVintage_CheckedChanged);
            // 
            // grbTheme
            // 
            this.grbTheme.Controls.Add(this.hpModern);
            this.grbTheme.Controls.Add(this.rbVintage);
            this.grbTheme.Controls.Add(this.hpVintage);
            this.grbTheme.Controls.Add(this.rbModern);
            resources.ApplyResources(this.grbTheme, "grbTheme");
            this.grbTheme.Name = "grbTheme";
            this.grbTheme.TabStop = false;
            // 
            // hpModern
            // 
            this.hpModern.BackColorH1 = System.Drawing.SystemColors.Control;
            this.hpModern.BackColorH2 = System.Drawing.SystemColors.Control;
            this.hpModern.BackColorH3 = System.Drawing.SystemColors.Control;
            this.hpModern.ForeColorH1 = System.Drawing.SystemColors.ControlText;
            this.hpModern.ForeColorH2 = System.Drawing.SystemColors.ControlText;
            this.hpModern.ForeColorH3 = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.hpModern, "hpModern");
            this.hpModern.Name = "hpModern";
            // 
            // hpVintage
            // 
            this.hpVintage.BackColorH1 = System.Drawing.SystemColors.Control;
            this.hpVintage.BackColorH2 = System.Drawing.SystemColors.Control;
            this.hpVintage.BackColorH3 = System.Drawing.SystemColors.Control;
            this.hpVintage.ForeColorH1 = System.Drawing.SystemColors.ControlText;
            this.hpVintage.ForeColorH2 = System.Drawing.SystemColors.ControlText;
            this.hpVintage.ForeColorH3 = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.hpVintage, "hpVintage");
            this.hpVintage.Name = "hpVintage";
            // 
            // HelpPreferencesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbTheme);
            this.Controls.Add(this.chkShowHelpAtStartup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HelpPreferencesForm";
            this.grbTheme.ResumeLayout(false);
            this.grbTheme.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
