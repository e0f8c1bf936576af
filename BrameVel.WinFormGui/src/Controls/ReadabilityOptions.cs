/*
 * A Windows Forms user control that holds the readability options and exposes each one as a
 * get/set property of IReadabilityOptionsView, reading and writing its checkboxes, text box, combo
 * box and numeric pickers directly. The constructor builds the controls, creates a
 * ReadabilityOptionsController bound to this view, and routes input clicks to the controller's
 * handlers, which re-raise them as controller events for outside listeners. Two local handlers
 * keep each numeric picker's Enabled state in step with its checkbox. The syntax combo box must be
 * filled by SetSyntaxTypes or PathFilterSyntaxType_SetDataSource before the syntax properties are
 * read, because they work from the selected item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.BL.Readability;
using BrameVel.WinFormGui.Forms.Readability;

namespace BrameVel.WinFormGui.Controls
{
    public class ReadabilityOptions : UserControl, IReadabilityOptionsView
    {
        /// <summary>
        /// Created in the constructor with this control as its view and exposed through Controller,
        /// so a host subscribes to the controller's events rather than to the individual controls.
        /// </summary>
        private ReadabilityOptionsController controller;
        private System.Windows.Forms.CheckBox chkColorize;
        private NumericPicker nudSkipLessSentencesThan;
        private NumericPicker nudSkipLessWordsThan;
        private System.Windows.Forms.CheckBox chkSkipLessSentencesThan;
        private System.Windows.Forms.CheckBox chkSkipLessWordsThan;
        private System.Windows.Forms.Label lblPathFilterSyntaxType;
        private System.Windows.Forms.CheckBox chkSkipNonCanonical;
        private System.Windows.Forms.ComboBox cmbPathFilterSyntaxType;
        private System.Windows.Forms.CheckBox chkSkipEmptyElements;
        private System.Windows.Forms.CheckBox chkSkipNoIndex;
        private System.Windows.Forms.TextBox txtPathFilter;
        private System.Windows.Forms.Label lblPathFilter;

        public ReadabilityOptionsController Controller { get { return this.controller; } }

        /// <summary>
        /// Designer container released in Dispose; the InitializeComponent below never assigns it,
        /// so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ReadabilityOptions()
        {
            // Must run first, because every control field used by the handler wiring below is null
            // until InitializeComponent creates it.
            this.InitializeComponent();
            this.controller = new ReadabilityOptionsController(this);

            // The label and the text box share one handler, so clicking either raises the same
            // PathFilterClick event.
            this.lblPathFilter.Click += new EventHandler(this.controller.OnPathFilter_Click);
            this.txtPathFilter.Click += new EventHandler(this.controller.OnPathFilter_Click);
            this.lblPathFilterSyntaxType.Click += new EventHandler(this.controller.OnPathFilterSyntaxType_Click);
            this.cmbPathFilterSyntaxType.Click += new EventHandler(this.controller.OnPathFilterSyntaxType_Click);
            this.chkSkipNoIndex.Click += new EventHandler(this.controller.OnSkipNoIndex_Click);
            this.chkSkipNonCanonical.Click += new EventHandler(this.controller.OnSkipNonCanonical_Click);
            this.chkSkipEmptyElements.Click += new EventHandler(this.controller.OnSkipEmptyElements_Click);
            this.chkColorize.Click += new EventHandler(this.controller.OnColorize_Click);

            // Colorize forwards CheckedChanged as well as Click; CheckedChanged also fires when
            // code sets the Colorize property, while Click only follows user input.
            this.chkColorize.CheckedChanged += new EventHandler(this.controller.OnColorize_CheckedChanged);
            // The checkbox and its numeric picker share a handler, so the sender argument is the
            // only way a listener can tell which one was clicked.
            this.chkSkipLessWordsThan.Click += new EventHandler(this.controller.OnSkipLessWordsThan_Click);
            this.nudSkipLessWordsThan.Click += new EventHandler(this.controller.OnSkipLessWordsThan_Click);
            this.chkSkipLessSentencesThan.Click += new EventHandler(this.controller.OnSkipLessSentencesThan_Click);
            this.nudSkipLessSentencesThan.Click += new EventHandler(this.controller.OnSkipLessSentencesThan_Click);

            // These two stay inside the control because they only toggle a picker's Enabled state
            // and need no controller involvement.
            this.chkSkipLessSentencesThan.CheckedChanged += this.chkSkipLessSentencesThan_CheckedChanged;
            this.chkSkipLessWordsThan.CheckedChanged += this.chkSkipLessWordsThan_CheckedChanged;
        }

        /// <summary>
        /// Mirrors the checkbox onto the picker: unchecking disables the picker so the threshold
        /// can't be edited while the rule is off, though SkipLessWordsThan_Value still returns its
        /// last value.
        /// </summary>
        private void chkSkipLessWordsThan_CheckedChanged(object sender, EventArgs e)
        {
            this.nudSkipLessWordsThan.Enabled = this.chkSkipLessWordsThan.Checked;
        }

        private void chkSkipLessSentencesThan_CheckedChanged(object sender, EventArgs e)
        {
            this.nudSkipLessSentencesThan.Enabled = this.chkSkipLessSentencesThan.Checked;
        }

        /// <summary>
        /// Raw text with no trimming or checking; callers validate it separately through
        /// ReadabilityOptionsController.ValidatePathFilter.
        /// </summary>
        public string PathFilter
        {
            get {
                return this.txtPathFilter.Text;
            }
            set {
                this.txtPathFilter.Text = value;
            }
        }

        public string PathFilterSyntaxType
        {
            get
            {
                // Returns the ToString text of the selected item rather than the enum value
                // (SelectedSyntaxType gives that), and needs an item to be selected because
                // SelectedItem is dereferenced directly.
                return this.cmbPathFilterSyntaxType.SelectedItem.ToString();
            }
        }

        public PathFilterSyntaxType SelectedSyntaxType
        {
            get
            {
                return Helpers.LocalizedEnumComboHelper.GetSelectedValue<PathFilterSyntaxType>(this.cmbPathFilterSyntaxType);
            }
            set
            {
                // Linear search that selects the first item whose Value equals the requested
                // syntax type and stops; if no item matches, the current selection is left as it
                // was. Every item must be an EnumViewModel<PathFilterSyntaxType>, or the cast
                // throws.
                for (int i = 0; i < this.cmbPathFilterSyntaxType.Items.Count; i++)
                {
                    var item = (Helpers.EnumViewModel<PathFilterSyntaxType>)cmbPathFilterSyntaxType.Items[i];
                    PathFilterSyntaxType syntaxType = item.Value;
                    if (syntaxType == value)
                    {
                        this.cmbPathFilterSyntaxType.SelectedIndex = i;
                        return;
                    }
                }
            }
        }


        public void PathFilterFocus()
        {
            this.txtPathFilter.Focus();
        }

        /// <summary>
        /// Fills the combo box from the enum and then makes Wildcard the default selection.
        /// </summary>
        public void SetSyntaxTypes()
        {
            Helpers.LocalizedEnumComboHelper.SetDataSource<PathFilterSyntaxType>(this.cmbPathFilterSyntaxType);

            // default value
            PathFilterSyntaxType[] syntaxTypes = (PathFilterSyntaxType[])Enum.GetValues(typeof(PathFilterSyntaxType));
            // The position of Wildcard among Enum.GetValues results is used directly as the combo
            // index, so this relies on the data source listing items in that same order.
            int wildCardIndex = syntaxTypes.IndexOf(global::BrameVel.BL.Readability.PathFilterSyntaxType.Wildcard);
            // IndexOf yields -1 when Wildcard is not found, in which case the selection the data
            // source left is kept.
            if (wildCardIndex > -1)
            {
                this.cmbPathFilterSyntaxType.SelectedIndex = wildCardIndex;
            }
        }

        /// <summary>
        /// Raw index access with no range check; ComboBox accepts only -1 through Items.Count - 1.
        /// </summary>
        public int PathFilterSyntaxType_SelectedIndex {
            get
            {
                return cmbPathFilterSyntaxType.SelectedIndex;
            }
            set
            {
                cmbPathFilterSyntaxType.SelectedIndex = value;
            }
        }

        /// <summary>
        /// This and the next method are the two halves of UpdateSyntaxTypes, letting a caller
        /// rebind the items and then restore a value it captured beforehand.
        /// </summary>
        public void PathFilterSyntaxType_SetDataSource()
        {
            Helpers.LocalizedEnumComboHelper.SetDataSource<PathFilterSyntaxType>(this.cmbPathFilterSyntaxType);
        }

        public void PathFilterSyntaxType_PreservePreviousLocalizedPropertyValue(PathFilterSyntaxType prevPathSyntax)
        {
            Helpers.LocalizedEnumComboHelper.PreservePreviousLocalizedPropertyValue<PathFilterSyntaxType>(this.cmbPathFilterSyntaxType, prevPathSyntax);
        }

        private void UpdateSyntaxTypes()
        {
            // The selection must be read before rebinding, because SetDataSource replaces the
            // items and the previous choice would otherwise be lost.
            var prevPathSyntax = this.SelectedSyntaxType;

            Helpers.LocalizedEnumComboHelper.SetDataSource<PathFilterSyntaxType>(this.cmbPathFilterSyntaxType);
            Helpers.LocalizedEnumComboHelper.PreservePreviousLocalizedPropertyValue<PathFilterSyntaxType>(this.cmbPathFilterSyntaxType, prevPathSyntax);
        }

        /// <summary>
        /// Plain pass-throughs to the checkbox; setting Checked from code raises CheckedChanged but
        /// not Click, so the controller's Click events only follow user actions.
        /// </summary>
        public bool SkipNoIndex
        {
            get
            {
                return this.chkSkipNoIndex.Checked;
            }
            set
            {
                this.chkSkipNoIndex.Checked = value;
            }
        }

        public bool SkipNonCanonical
        {
            get {
                return this.chkSkipNonCanonical.Checked;
            }
            set {
                this.chkSkipNonCanonical.Checked = value;
            }
        }

        public bool SkipEmptyElements
        {
            get
            {
                return this.chkSkipEmptyElements.Checked;
            }
            set
            {
                this.chkSkipEmptyElements.Checked = value;
            }
        }

        public bool Colorize
        {
            get
            {
                return this.chkColorize.Checked;
            }
            set
            {
                this.chkColorize.Checked = value;
            }
        }


        /// <summary>
        /// When the value actually changes, setting it also runs the local CheckedChanged handler,
        /// which enables or disables the word-count picker.
        /// </summary>
        public bool SkipLessWordsThan
        {
            get
            {
                return this.chkSkipLessWordsThan.Checked;
            }
            set
            {
                this.chkSkipLessWordsThan.Checked = value;
            }
        }

        /// <summary>
        /// The designer configures this picker as 1 to 100 in steps of 10, starting at 100.
        /// </summary>
        public decimal SkipLessWordsThan_Value
        {
            get
            {
                return this.nudSkipLessWordsThan.Value;
            }
            set
            {
                this.nudSkipLessWordsThan.Value = value;
            }
        }

        public bool SkipLessSentencesThan
        {
            get
            {
                return this.chkSkipLessSentencesThan.Checked;
            }
            set
            {
                this.chkSkipLessSentencesThan.Checked = value;
            }
        }

        /// <summary>
        /// The designer configures this picker as 1 to 30 in steps of 3, starting at 30.
        /// </summary>
        public decimal SkipLessSentencesThan_Value
        {
            get
            {
                return this.nudSkipLessSentencesThan.Value;
            }
            set
            {
                this.nudSkipLessSentencesThan.Value = value;
            }
        }

        public void ShowErrorMessageBox(string pathFilterErrorMessage)
        {
            // The MessageBox.Show call is passed to ShowMessageBox as a delegate rather than
            // invoked here, with this control as the owner window.
            ObjectModel.TheApp.Instance.ShowMessageBox(() => {
                return MessageBox.Show(
                   this, 
                   pathFilterErrorMessage, 
                   Resources.Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout; the skip-noindex, skip-non-canonical, skip-empty-elements and
        /// colorize options start checked, while the word and sentence thresholds start unchecked.
        /// Texts and positions come from resources, and BeginInit/EndInit bracket the pickers so
        /// their ranges are set before their values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadabilityOptions));
            this.chkColorize = new System.Windows.Forms.CheckBox();
            this.chkSkipLessSentencesThan = new System.Windows.Forms.CheckBox();
            this.chkSkipLessWordsThan = new System.Windows.Forms.CheckBox();
            this.lblPathFilterSyntaxType = new System.Windows.Forms.Label();
            this.chkSkipNonCanonical = new System.Windows.Forms.CheckBox();
            this.cmbPathFilterSyntaxType = new System.Windows.Forms.ComboBox();
            this.chkSkipEmptyElements = new System.Windows.Forms.CheckBox();
            this.chkSkipNoIndex = new System.Windows.Forms.CheckBox();
            this.txtPathFilter = new System.Windows.Forms.TextBox();
            this.lblPathFilter = new System.Windows.Forms.Label();
            this.nudSkipLessSentencesThan = new NumericPicker();
            this.nudSkipLessWordsThan = new NumericPicker();
            ((System.ComponentModel.ISupportInitialize)(this.nudSkipLessSentencesThan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSkipLessWordsThan)).BeginInit();
            this.SuspendLayout();
            // 
            // chkColorize
            // 
            resources.ApplyResources(this.chkColorize, "chkColorize");
            this.chkColorize.Checked = true;
            this.chkColorize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkColorize.Name = "chkColorize";
            this.chkColorize.UseVisualStyleBackColor = true;
            // 
            // chkSkipLessSentencesThan
            // 
            resources.ApplyResources(this.chkSkipLessSentencesThan, "chkSkipLessSentencesThan");
            this.chkSkipLessSentencesThan.Name = "chkSkipLessSentencesThan";
            this.chkSkipLessSentencesThan.UseVisualStyleBackColor = true;
            // 
            // chkSkipLessWordsThan
            // 
            resources.ApplyResources(this.chkSkipLessWordsThan, "chkSkipLessWordsThan");
            this.chkSkipLessWordsThan.Name = "chkSkipLessWordsThan";
            this.chkSkipLessWordsThan.UseVisualStyleBackColor = true;
            // 
            // lblPathFilterSyntaxType
            // 
            resources.ApplyResources(this.lblPathFilterSyntaxType, "lblPathFilterSyntaxType");
            this.lblPathFilterSyntaxType.Name = "lblPathFilterSyntaxType";
            // 
            // chkSkipNonCanonical
            // 
            resources.ApplyResources(this.chkSkipNonCanonical, "chkSkipNonCanonical");
            this.chkSkipNonCanonical.Checked = true;
            this.chkSkipNonCanonical.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSkipNonCanonical.Name = "chkSkipNonCanonical";
            this.chkSkipNonCanonical.UseVisualStyleBackColor = true;
            // 
            // cmbPathFilterSyntaxType
            // 
            this.cmbPathFilterSyntaxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPathFilterSyntaxType.DropDownWidth = 314;
            this.cmbPathFilterSyntaxType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPathFilterSyntaxType, "cmbPathFilterSyntaxType");
            this.cmbPathFilterSyntaxType.Name = "cmbPathFilterSyntaxType";
            // 
            // chkSkipEmptyElements
            // 
            resources.ApplyResources(this.chkSkipEmptyElements, "chkSkipEmptyElements");
            this.chkSkipEmptyElements.Checked = true;
            this.chkSkipEmptyElements.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSkipEmptyElements.Name = "chkSkipEmptyElements";
            this.chkSkipEmptyElements.UseVisualStyleBackColor = true;
            // 
            // chkSkipNoIndex
            // 
            resources.ApplyResources(this.chkSkipNoIndex, "chkSkipNoIndex");
            this.chkSkipNoIndex.Checked = true;
            this.chkSkipNoIndex.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSkipNoIndex.Name = "chkSkipNoIndex";
            this.chkSkipNoIndex.UseVisualStyleBackColor = true;
            // 
            // txtPathFilter
            // 
            resources.ApplyResources(this.txtPathFilter, "txtPathFilter");
            this.txtPathFilter.Name = "txtPathFilter";
            // 
            // lblPathFilter
            // 
            resources.ApplyResources(this.lblPathFilter, "lblPathFilter");
            this.lblPathFilter.Name = "lblPathFilter";
            // 
            // nudSkipLessSentencesThan
            // 
            this.nudSkipLessSentencesThan.DecimalPlaces = 0;
            resources.ApplyResources(this.nudSkipLessSentencesThan, "nudSkipLessSentencesThan");
            this.nudSkipLessSentencesThan.Increment = new decimal(new int[] { 3, 0, 0, 0 });
            this.nudSkipLessSentencesThan.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.nudSkipLessSentencesThan.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudSkipLessSentencesThan.Name = "nudSkipLessSentencesThan";
            this.nudSkipLessSentencesThan.SliderBackColor = System.Drawing.SystemColors.Control;
            this.nudSkipLessSentencesThan.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // nudSkipLessWordsThan
            // 
            this.nudSkipLessWordsThan.DecimalPlaces = 0;
            resources.ApplyResources(this.nudSkipLessWordsThan, "nudSkipLessWordsThan");
            this.nudSkipLessWordsThan.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudSkipLessWordsThan.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudSkipLessWordsThan.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudSkipLessWordsThan.Name = "nudSkipLessWordsThan";
            this.nudSkipLessWordsThan.SliderBackColor = System.Drawing.SystemColors.Control;
            this.nudSkipLessWordsThan.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // ReadabilityOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkColorize);
            this.Controls.Add(this.nudSkipLessSentencesThan);
            this.Controls.Add(this.lblPathFilter);
            this.Controls.Add(this.nudSkipLessWordsThan);
            this.Controls.Add(this.txtPathFilter);
            this.Controls.Add(this.chkSkipLessSentencesThan);
            this.Controls.Add(this.chkSkipNoIndex);
            this.Controls.Add(this.chkSkipLessWordsThan);
            this.Controls.Add(this.chkSkipEmptyElements);
            this.Controls.Add(this.lblPathFilterSyntaxType);
            this.Controls.Add(this.cmbPathFilterSyntaxType);
            this.Controls.Add(this.chkSkipNonCanonical);
            this.Name = "ReadabilityOptions";
            ((System.ComponentModel.ISupportInitialize)(this.nudSkipLessSentencesThan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSkipLessWordsThan)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
