/*
 * Dockable page for four URL limits: maximum length, depth, query-string parameter count and token
 * count, each set with a NumericPicker that carries a tooltip, as does its label. All logic sits
 * in a ThresholdsUrlSuggFormController built in the constructor. The form only exposes the pickers
 * through IThresholdsUrlSuggFormView and forwards Load, IsDirty, UpdateState and the
 * restore-defaults click to the controller. Unlike the HTML page it derives from DockContent and
 * does not declare IOptionsForm, though it has the same IsDirty and UpdateState members.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls;
using WeifenLuo.WinFormsUI.Docking;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// The URL suggestions thresholds Form.
    /// </summary>
    public partial class ThresholdsUrlSuggForm : DockContent, IThresholdsUrlSuggFormView
    {
        /// <summary>
        /// Built once, after InitializeComponent, because the controller's OnLoad writes into the
        /// pickers.
        /// </summary>
        private ThresholdsUrlSuggFormController controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdsUrlSuggForm"/> class.
        /// </summary>
        public ThresholdsUrlSuggForm()
        {
            this.InitializeComponent();

            this.controller = new ThresholdsUrlSuggFormController(this);
        }

        /// <summary>
        /// Raises the <see cref="E:Load" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so the pickers already hold their ranges and stored values
            // when any Load handler runs.
            this.controller.OnLoad();

            base.OnLoad(e);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public bool IsDirty
        {
            // False until the form has loaded; after that it is true as soon as any picker differs
            // from the app state.
            get { return this.controller.IsDirty; }
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        /// <param name="appState">State of the _app.</param>
        public void UpdateState(Persistence.AppState appState)
        {
            // Does nothing before load, so the designer's zero values never reach the state.
            this.controller.UpdateState(appState);
        }

        #region Events

        private void btnSet2Default_Click(object sender, EventArgs e)
        {
            // Refills the four pickers with their defaults without saving them.
            this.controller.RestoreDefaults();
        }

        #endregion

        #region Implemetation of IThresholdsUrlSuggFormView

        /// <summary>
        /// Sets the NudMaxUrlLenght minimum.
        /// </summary>
        public decimal NudMaxUrlLenghtMinimum { set { this.numMaxUrlLenght.Minimum = value; } }

        /// <summary>
        /// Sets the NudMaximumUrlDepth minimum.
        /// </summary>
        public decimal NudMaximumUrlDepthMinimum { set { this.numMaximumUrlDepth.Minimum = value; } }

        /// <summary>
        /// Sets the NudMaxQsParamsNumber minimum.
        /// </summary>
        public decimal NudMaxQsParamsNumberMinimum { set { this.numMaxQsParamsNumber.Minimum = value; } }

        /// <summary>
        /// Sets the NudMaximumUrlTokens minimum.
        /// </summary>
        public decimal NudMaximumUrlTokensMinimum { set { this.numMaximumUrlTokens.Minimum = value; } }

        /// <summary>
        /// Gets or sets the NudMaxUrlLenght value.
        /// </summary>
        public decimal NudMaxUrlLenghtValue { 
            // Reads straight from the picker, so a change shows up in IsDirty at once.
            get { return this.numMaxUrlLenght.Value; }
            // The range is 75, set on load, to 512, set by the designer; the default 90 fits.
            set { this.numMaxUrlLenght.Value = value; }
        }

        /// <summary>
        /// Gets or sets the NudMaximumUrlDepth value.
        /// </summary>
        public decimal NudMaximumUrlDepthValue
        {
            get { return this.numMaximumUrlDepth.Value; }
            // The range is 1 to 320; the default 4 fits.
            set { this.numMaximumUrlDepth.Value = value; }
        }

        /// <summary>
        /// Gets or sets the NudMaxQsParamsNumber value.
        /// </summary>
        public decimal NudMaxQsParamsNumberValue
        {
            get { return this.numMaxQsParamsNumber.Value; }
            // The range is 0 to 320; the default 2 fits.
            set { this.numMaxQsParamsNumber.Value = value; }
        }

        /// <summary>
        /// Gets or sets the NudMaximumUrlTokens value.
        /// </summary>
        public decimal NudMaximumUrlTokensValue
        {
            get { return this.numMaximumUrlTokens.Value; }
            // The range is 8 to 100; the default 16 fits.
            set { this.numMaximumUrlTokens.Value = value; }
        }

        #endregion
    }

    partial class ThresholdsUrlSuggForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Here components is the container that InitializeComponent creates for the tooltip,
            // so disposing it also disposes the tooltip.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThresholdsUrlSuggForm));
            lblMaximumUrlTokens = new System.Windows.Forms.Label();
            lblMaxQsParamsNumber = new System.Windows.Forms.Label();
            lblMaximumDepth = new System.Windows.Forms.Label();
            lblMaxUrlLenght = new System.Windows.Forms.Label();
            btnSet2Default = new System.Windows.Forms.Button();
            pnlCriteria = new System.Windows.Forms.Panel();
            numMaximumUrlTokens = new NumericPicker();
            numMaximumUrlDepth = new NumericPicker();
            numMaxQsParamsNumber = new NumericPicker();
            numMaxUrlLenght = new NumericPicker();
            toolTip = new System.Windows.Forms.ToolTip(components);
            pnlCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numMaximumUrlTokens).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numMaximumUrlDepth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numMaxQsParamsNumber).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numMaxUrlLenght).BeginInit();
            SuspendLayout();
            // 
            // lblMaximumUrlTokens
            // 
            resources.ApplyResources(lblMaximumUrlTokens, "lblMaximumUrlTokens");
            lblMaximumUrlTokens.Name = "lblMaximumUrlTokens";
            toolTip.SetToolTip(lblMaximumUrlTokens, resources.GetString("lblMaximumUrlTokens.ToolTip"));
            // 
            // lblMaxQsParamsNumber
            // 
            resources.ApplyResources(lblMaxQsParamsNumber, "lblMaxQsParamsNumber");
            lblMaxQsParamsNumber.Name = "lblMaxQsParamsNumber";
            toolTip.SetToolTip(lblMaxQsParamsNumber, resources.GetString("lblMaxQsParamsNumber.ToolTip"));
            // 
            // lblMaximumDepth
            // 
            resources.ApplyResources(lblMaximumDepth, "lblMaximumDepth");
            lblMaximumDepth.Name = "lblMaximumDepth";
            toolTip.SetToolTip(lblMaximumDepth, resources.GetString("lblMaximumDepth.ToolTip"));
            // 
            // lblMaxUrlLenght
            // 
            resources.ApplyResources(lblMaxUrlLenght, "lblMaxUrlLenght");
            lblMaxUrlLenght.Name = "lblMaxUrlLenght";
            toolTip.SetToolTip(lblMaxUrlLenght, resources.GetString("lblMaxUrlLenght.ToolTip"));
            // 
            // btnSet2Default
            // 
            resources.ApplyResources(btnSet2Default, "btnSet2Default");
            btnSet2Default.Name = "btnSet2Default";
            btnSet2Default.UseVisualStyleBackColor = true;
            btnSet2Default.Click += btnSet2Default_Click;
            // 
            // pnlCriteria
            // 
            resources.ApplyResources(pnlCriteria, "pnlCriteria");
            pnlCriteria.Controls.Add(lblMaximumUrlTokens);
            pnlCriteria.Controls.Add(lblMaxQsParamsNumber);
            pnlCriteria.Controls.Add(lblMaximumDepth);
            pnlCriteria.Controls.Add(lblMaxUrlLenght);
            pnlCriteria.Controls.Add(numMaximumUrlTokens);
            pnlCriteria.Controls.Add(numMaximumUrlDepth);
            pnlCriteria.Controls.Add(numMaxQsParamsNumber);
            pnlCriteria.Controls.Add(numMaxUrlLenght);
            pnlCriteria.Name = "pnlCriteria";
            // 
            // numMaximumUrlTokens
            // 
            numMaximumUrlTokens.DecimalPlaces = 0;
            numMaximumUrlTokens.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(numMaximumUrlTokens, "numMaximumUrlTokens");
            numMaximumUrlTokens.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            numMaximumUrlTokens.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            numMaximumUrlTokens.Name = "numMaximumUrlTokens";
            toolTip.SetToolTip(numMaximumUrlTokens, resources.GetString("numMaximumUrlTokens.ToolTip"));
            numMaximumUrlTokens.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // numMaximumUrlDepth
            // 
            numMaximumUrlDepth.DecimalPlaces = 0;
            numMaximumUrlDepth.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(numMaximumUrlDepth, "numMaximumUrlDepth");
            numMaximumUrlDepth.Maximum = new decimal(new int[] { 320, 0, 0, 0 });
            numMaximumUrlDepth.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            numMaximumUrlDepth.Name = "numMaximumUrlDepth";
            toolTip.SetToolTip(numMaximumUrlDepth, resources.GetString("numMaximumUrlDepth.ToolTip"));
            numMaximumUrlDepth.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // numMaxQsParamsNumber
            // 
            numMaxQsParamsNumber.DecimalPlaces = 0;
            numMaxQsParamsNumber.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(numMaxQsParamsNumber, "numMaxQsParamsNumber");
            numMaxQsParamsNumber.Maximum = new decimal(new int[] { 320, 0, 0, 0 });
            numMaxQsParamsNumber.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            numMaxQsParamsNumber.Name = "numMaxQsParamsNumber";
            toolTip.SetToolTip(numMaxQsParamsNumber, resources.GetString("numMaxQsParamsNumber.ToolTip"));
            numMaxQsParamsNumber.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // numMaxUrlLenght
            // 
            numMaxUrlLenght.DecimalPlaces = 0;
            numMaxUrlLenght.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(numMaxUrlLenght, "numMaxUrlLenght");
            numMaxUrlLenght.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            numMaxUrlLenght.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            numMaxUrlLenght.Name = "numMaxUrlLenght";
            toolTip.SetToolTip(numMaxUrlLenght, resources.GetString("numMaxUrlLenght.ToolTip"));
            numMaxUrlLenght.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ThresholdsUrlSuggForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlCriteria);
            Controls.Add(btnSet2Default);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "ThresholdsUrlSuggForm";
            pnlCriteria.ResumeLayout(false);
            pnlCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numMaximumUrlTokens).EndInit();
            ((System.ComponentModel.ISupportInitialize)numMaximumUrlDepth).EndInit();
            ((System.ComponentModel.ISupportInitialize)numMaxQsParamsNumber).EndInit();
            ((System.ComponentModel.ISupportInitialize)numMaxUrlLenght).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblMaximumUrlTokens;
        private NumericPicker numMaximumUrlTokens;
        private System.Windows.Forms.Label lblMaxQsParamsNumber;
        private NumericPicker numMaxQsParamsNumber;
        private System.Windows.Forms.Label lblMaximumDepth;
        private NumericPicker numMaximumUrlDepth;
        private System.Windows.Forms.Label lblMaxUrlLenght;
        private NumericPicker numMaxUrlLenght;
        private System.Windows.Forms.Button btnSet2Default;
        private System.Windows.Forms.Panel pnlCriteria;
        /// <summary>
        /// Created with the components container, which ties its lifetime to the form's Dispose.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
    }
}
