/*
 * Hosts six numeric pickers for title and description length, title width and title word count,
 * and hands all logic to a ThresholdsHtmlSuggFormController created in the constructor. The
 * controller reaches the pickers only through the IThresholdsHtmlSuggFormView properties, which it
 * uses to set minimums, load the stored limits, restore defaults and read values back. IsDirty and
 * UpdateState both forward to the controller, which ignores them until the form has loaded.
 */
using System;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// The HTML suggestions thresholds Form.
    /// </summary>
    public partial class ThresholdsHtmlSuggForm : System.Windows.Forms.Form, IThresholdsHtmlSuggFormView, IOptionsForm
    {
        /// <summary>
        /// Created once in the constructor, after InitializeComponent, so every view property it
        /// uses refers to a picker that already exists.
        /// </summary>
        private ThresholdsHtmlSuggFormController controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdsHtmlSuggForm"/> class.
        /// </summary>
        public ThresholdsHtmlSuggForm()
        {
            this.InitializeComponent();

            // The controller keeps this form as its view, so it must be built after
            // InitializeComponent, because its OnLoad writes straight into the pickers.
            this.controller = new ThresholdsHtmlSuggFormController(this);
        }

        /// <summary>
        /// Raises the <see cref="E:Load" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so the ranges and stored values are already in the pickers
            // when any Load event handler runs.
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
            // Stays false until the form has loaded, because the controller sets its loaded flag
            // only at the end of its OnLoad.
            get { return this.controller.IsDirty; }
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        /// <param name="appState">State of the _app.</param>
        public void UpdateState(Persistence.AppState appState)
        {
            // Does nothing for a page that was never loaded, so the designer's zero values are
            // never written into the state.
            this.controller.UpdateState(appState);
        }

        #region Events

        private void btnSet2Default_Click(object sender, EventArgs e)
        {
            // Only fills the pickers with default values; the state changes later, and only if
            // UpdateState is called.
            this.controller.RestoreDefaults();
        }

        #endregion

        #region Implementation of IThresholdsHtmlSuggFormView

        /// <summary>
        /// Sets the NudMaxTitleLenght minimum.
        /// </summary>
        public decimal NudMaxTitleLenghtMinimum { set { this.nudMaxTitleLenght.Minimum = value; } }

        /// <summary>
        /// Sets the NudMinTitleLenght minimum.
        /// </summary>
        public decimal NudMinTitleLenghtMinimum { set { this.nudMinTitleLenght.Minimum = value; } }

        /// <summary>
        /// Sets the NudMaxDescrLenght minimum.
        /// </summary>
        public decimal NudMaxDescrLenghtMinimum { set { this.nudMaxDescrLenght.Minimum = value; } }

        /// <summary>
        /// Sets the NudMinDescrLenght minimum.
        /// </summary>
        public decimal NudMinDescrLenghtMinimum { set { this.nudMinDescrLenght.Minimum = value; } }

        /// <summary>
        /// Sets the NudMaxTitleWidth minimum.
        /// </summary>
        public decimal NudMaxTitleWidthMinimum { set { this.nudMaxTitleWidth.Minimum = value; } }

        /// <summary>
        /// Sets the NudMaxTitleWords minimum.
        /// </summary>
        public decimal NudMaxTitleWordsMinimum { set { this.nudMaxTitleWords.Minimum = value; } }

        /// <summary>
        /// Gets or sets the NudMaxTitleLenght value.
        /// </summary>
        public decimal NudMaxTitleLenghtValue { 
            // Reads the picker directly, so IsDirty and UpdateState see an edit as soon as it is
            // made.
            get { return this.nudMaxTitleLenght.Value; }
            // The designer caps this picker at 200 and the controller sets its minimum to 20, so
            // values written here belong in 20 to 200; the default 65 fits.
            set { this.nudMaxTitleLenght.Value = value; }
        }

        /// <summary>
        /// Gets or sets the NudMinTitleLenght value.
        /// </summary>
        public decimal NudMinTitleLenghtValue
        {
            get { return this.nudMinTitleLenght.Value; }
            // The range is 0, set on load, to 100, set by the designer; the default 8 lies inside
            // it.
            set { this.nudMinTitleLenght.Value = value; }
        }

        /// <summary>
        /// Gets or sets the NudMaxDescrLenght value.
        /// </summary>
        public decimal NudMaxDescrLenghtValue
        {
            get { return this.nudMaxDescrLenght.Value; }
            // The range is 40 to 320; the default 155 lies inside it.
            set { this.nudMaxDescrLenght.Value = value; }
        }

        /// <summary>
        /// Gets or sets the NudMinDescrLenght value.
        /// </summary>
        public decimal NudMinDescrLenghtValue
        {
            get { return this.nudMinDescrLenght.Value; }
            // The range is 0 to 100; the default 80 lies inside it.
            set { this.nudMinDescrLenght.Value = value; }
        }

        /// <summary>
        /// Gets or sets the NudMaxTitleWidth value.
        /// </summary>
        public decimal NudMaxTitleWidthValue
        {
            get { return this.nudMaxTitleWidth.Value; }
            // The range is 100 to 600; the default 512 lies inside it.
            set { this.nudMaxTitleWidth.Value = value; }
        }

        /// <summary>
        /// Gets or sets the NudMaxTitleWords value.
        /// </summary>
        public decimal NudMaxTitleWordsValue
        {
            get { return this.nudMaxTitleWords.Value; }
            // The range is 5 to 100; the default 10 lies inside it.
            set { this.nudMaxTitleWords.Value = value; }
        }

        #endregion
    }

    partial class ThresholdsHtmlSuggForm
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
            // InitializeComponent in this form never creates a container, so components stays null
            // and only base.Dispose does any work.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThresholdsHtmlSuggForm));
            lblMaxTitleWords = new System.Windows.Forms.Label();
            lblMaxTitleWidth = new System.Windows.Forms.Label();
            lblMinDescrLenght = new System.Windows.Forms.Label();
            lblMaxDescrLenght = new System.Windows.Forms.Label();
            lblMinTitleLenght = new System.Windows.Forms.Label();
            lblMaxTitleLenght = new System.Windows.Forms.Label();
            btnSet2Default = new System.Windows.Forms.Button();
            pnlCriteria = new System.Windows.Forms.Panel();
            nudMaxDescrLenght = new NumericPicker();
            nudMaxTitleWords = new NumericPicker();
            nudMinTitleLenght = new NumericPicker();
            nudMinDescrLenght = new NumericPicker();
            nudMaxTitleWidth = new NumericPicker();
            nudMaxTitleLenght = new NumericPicker();
            pnlCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudMaxDescrLenght).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMaxTitleWords).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMinTitleLenght).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMinDescrLenght).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMaxTitleWidth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMaxTitleLenght).BeginInit();
            SuspendLayout();
            // 
            // lblMaxTitleWords
            // 
            resources.ApplyResources(lblMaxTitleWords, "lblMaxTitleWords");
            lblMaxTitleWords.Name = "lblMaxTitleWords";
            // 
            // lblMaxTitleWidth
            // 
            resources.ApplyResources(lblMaxTitleWidth, "lblMaxTitleWidth");
            lblMaxTitleWidth.Name = "lblMaxTitleWidth";
            // 
            // lblMinDescrLenght
            // 
            resources.ApplyResources(lblMinDescrLenght, "lblMinDescrLenght");
            lblMinDescrLenght.Name = "lblMinDescrLenght";
            // 
            // lblMaxDescrLenght
            // 
            resources.ApplyResources(lblMaxDescrLenght, "lblMaxDescrLenght");
            lblMaxDescrLenght.Name = "lblMaxDescrLenght";
            // 
            // lblMinTitleLenght
            // 
            resources.ApplyResources(lblMinTitleLenght, "lblMinTitleLenght");
            lblMinTitleLenght.Name = "lblMinTitleLenght";
            // 
            // lblMaxTitleLenght
            // 
            resources.ApplyResources(lblMaxTitleLenght, "lblMaxTitleLenght");
            lblMaxTitleLenght.Name = "lblMaxTitleLenght";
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
            pnlCriteria.Controls.Add(lblMaxDescrLenght);
            pnlCriteria.Controls.Add(lblMaxTitleWords);
            pnlCriteria.Controls.Add(nudMaxDescrLenght);
            pnlCriteria.Controls.Add(lblMinTitleLenght);
            pnlCriteria.Controls.Add(nudMaxTitleWords);
            pnlCriteria.Controls.Add(nudMinTitleLenght);
            pnlCriteria.Controls.Add(lblMaxTitleWidth);
            pnlCriteria.Controls.Add(lblMaxTitleLenght);
            pnlCriteria.Controls.Add(nudMinDescrLenght);
            pnlCriteria.Controls.Add(lblMinDescrLenght);
            pnlCriteria.Controls.Add(nudMaxTitleWidth);
            pnlCriteria.Controls.Add(nudMaxTitleLenght);
            pnlCriteria.Name = "pnlCriteria";
            // 
            // nudMaxDescrLenght
            // 
            nudMaxDescrLenght.DecimalPlaces = 0;
            nudMaxDescrLenght.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(nudMaxDescrLenght, "nudMaxDescrLenght");
            nudMaxDescrLenght.Maximum = new decimal(new int[] { 320, 0, 0, 0 });
            nudMaxDescrLenght.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            nudMaxDescrLenght.Name = "nudMaxDescrLenght";
            nudMaxDescrLenght.SliderBackColor = System.Drawing.SystemColors.Control;
            nudMaxDescrLenght.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // nudMaxTitleWords
            // 
            nudMaxTitleWords.DecimalPlaces = 0;
            nudMaxTitleWords.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(nudMaxTitleWords, "nudMaxTitleWords");
            nudMaxTitleWords.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            nudMaxTitleWords.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            nudMaxTitleWords.Name = "nudMaxTitleWords";
            nudMaxTitleWords.SliderBackColor = System.Drawing.SystemColors.Control;
            nudMaxTitleWords.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // nudMinTitleLenght
            // 
            nudMinTitleLenght.DecimalPlaces = 0;
            nudMinTitleLenght.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(nudMinTitleLenght, "nudMinTitleLenght");
            nudMinTitleLenght.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            nudMinTitleLenght.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            nudMinTitleLenght.Name = "nudMinTitleLenght";
            nudMinTitleLenght.SliderBackColor = System.Drawing.SystemColors.Control;
            nudMinTitleLenght.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // nudMinDescrLenght
            // 
            nudMinDescrLenght.DecimalPlaces = 0;
            nudMinDescrLenght.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(nudMinDescrLenght, "nudMinDescrLenght");
            nudMinDescrLenght.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            nudMinDescrLenght.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            nudMinDescrLenght.Name = "nudMinDescrLenght";
            nudMinDescrLenght.SliderBackColor = System.Drawing.SystemColors.Control;
            nudMinDescrLenght.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // nudMaxTitleWidth
            // 
            nudMaxTitleWidth.DecimalPlaces = 0;
            nudMaxTitleWidth.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(nudMaxTitleWidth, "nudMaxTitleWidth");
            nudMaxTitleWidth.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            nudMaxTitleWidth.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            nudMaxTitleWidth.Name = "nudMaxTitleWidth";
            nudMaxTitleWidth.SliderBackColor = System.Drawing.SystemColors.Control;
            nudMaxTitleWidth.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // nudMaxTitleLenght
            // 
            nudMaxTitleLenght.DecimalPlaces = 0;
            nudMaxTitleLenght.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(nudMaxTitleLenght, "nudMaxTitleLenght");
            nudMaxTitleLenght.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            nudMaxTitleLenght.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            nudMaxTitleLenght.Name = "nudMaxTitleLenght";
            nudMaxTitleLenght.SliderBackColor = System.Drawing.SystemColors.Control;
            nudMaxTitleLenght.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ThresholdsHtmlSuggForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlCriteria);
            Controls.Add(btnSet2Default);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "ThresholdsHtmlSuggForm";
            pnlCriteria.ResumeLayout(false);
            pnlCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudMaxDescrLenght).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMaxTitleWords).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMinTitleLenght).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMinDescrLenght).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMaxTitleWidth).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMaxTitleLenght).EndInit();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Each limit is a label paired with a NumericPicker, and all the pairs sit in pnlCriteria,
        /// apart from the restore button, which is added to the form itself.
        /// </summary>
        private System.Windows.Forms.Label lblMinDescrLenght;
        private NumericPicker nudMinDescrLenght;
        private System.Windows.Forms.Label lblMaxDescrLenght;
        private NumericPicker nudMaxDescrLenght;
        private System.Windows.Forms.Label lblMinTitleLenght;
        private NumericPicker nudMinTitleLenght;
        private System.Windows.Forms.Label lblMaxTitleLenght;
        private NumericPicker nudMaxTitleLenght;
        private System.Windows.Forms.Label lblMaxTitleWords;
        private NumericPicker nudMaxTitleWords;
        private System.Windows.Forms.Label lblMaxTitleWidth;
        private NumericPicker nudMaxTitleWidth;
        private System.Windows.Forms.Button btnSet2Default;
        private System.Windows.Forms.Panel pnlCriteria;
    }
}
