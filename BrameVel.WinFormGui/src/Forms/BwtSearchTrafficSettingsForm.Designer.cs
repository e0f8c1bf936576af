namespace BrameVel.WinFormGui.Forms
{
    partial class BwtSearchTrafficSettingsForm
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
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BwtSearchTrafficSettingsForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnReloadSites = new System.Windows.Forms.Button();
            this.lblDateRange = new System.Windows.Forms.Label();
            this.cmbDateRange = new System.Windows.Forms.ComboBox();
            this.pnlDateRange = new System.Windows.Forms.Panel();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.lblProperty = new System.Windows.Forms.Label();
            this.cmbProperty = new System.Windows.Forms.ComboBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlHolder = new System.Windows.Forms.Panel();
            this.pnlDateRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnReloadSites
            // 
            this.btnReloadSites.Image = global::BrameVel.WinFormGui.Images.ImgResources._112_RefreshArrow_Gray_16x16_72;
            resources.ApplyResources(this.btnReloadSites, "btnReloadSites");
            this.btnReloadSites.Name = "btnReloadSites";
            this.btnReloadSites.UseVisualStyleBackColor = true;
            this.btnReloadSites.Click += new System.EventHandler(this.btnReloadSites_Click);
            // 
            // lblDateRange
            // 
            resources.ApplyResources(this.lblDateRange, "lblDateRange");
            this.lblDateRange.Name = "lblDateRange";
            // 
            // cmbDateRange
            // 
            this.cmbDateRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateRange.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDateRange, "cmbDateRange");
            this.cmbDateRange.Name = "cmbDateRange";
            this.cmbDateRange.SelectedIndexChanged += new System.EventHandler(this.cmbDateRange_SelectedIndexChanged);
            // 
            // pnlDateRange
            // 
            this.pnlDateRange.Controls.Add(this.dtpEndDate);
            this.pnlDateRange.Controls.Add(this.dtpStartDate);
            this.pnlDateRange.Controls.Add(this.lblStartDate);
            this.pnlDateRange.Controls.Add(this.lblEndDate);
            resources.ApplyResources(this.pnlDateRange, "pnlDateRange");
            this.pnlDateRange.Name = "pnlDateRange";
            // 
            // dtpEndDate
            // 
            resources.ApplyResources(this.dtpEndDate, "dtpEndDate");
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.ValueChanged += new System.EventHandler(this.dtpEndDate_ValueChanged);
            // 
            // dtpStartDate
            // 
            resources.ApplyResources(this.dtpStartDate, "dtpStartDate");
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.ValueChanged += new System.EventHandler(this.dtpStartDate_ValueChanged);
            // 
            // lblStartDate
            // 
            resources.ApplyResources(this.lblStartDate, "lblStartDate");
            this.lblStartDate.Name = "lblStartDate";
            // 
            // lblEndDate
            // 
            resources.ApplyResources(this.lblEndDate, "lblEndDate");
            this.lblEndDate.Name = "lblEndDate";
            // 
            // lblProperty
            // 
            resources.ApplyResources(this.lblProperty, "lblProperty");
            this.lblProperty.Name = "lblProperty";
            // 
            // cmbProperty
            // 
            this.cmbProperty.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbProperty.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbProperty.FormattingEnabled = true;
            resources.ApplyResources(this.cmbProperty, "cmbProperty");
            this.cmbProperty.Name = "cmbProperty";
            this.cmbProperty.SelectedIndexChanged += new System.EventHandler(this.cmbProperty_SelectedIndexChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // pnlHolder
            // 
            this.pnlHolder.Controls.Add(this.cmbProperty);
            this.pnlHolder.Controls.Add(this.btnOK);
            this.pnlHolder.Controls.Add(this.btnCancel);
            this.pnlHolder.Controls.Add(this.btnReloadSites);
            this.pnlHolder.Controls.Add(this.lblProperty);
            this.pnlHolder.Controls.Add(this.lblDateRange);
            this.pnlHolder.Controls.Add(this.pnlDateRange);
            this.pnlHolder.Controls.Add(this.cmbDateRange);
            resources.ApplyResources(this.pnlHolder, "pnlHolder");
            this.pnlHolder.Name = "pnlHolder";
            // 
            // BwtSearchTrafficSettingsForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlHolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BwtSearchTrafficSettingsForm";
            this.pnlDateRange.ResumeLayout(false);
            this.pnlDateRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlHolder.ResumeLayout(false);
            this.pnlHolder.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnReloadSites;
        private System.Windows.Forms.Label lblDateRange;
        private System.Windows.Forms.ComboBox cmbDateRange;
        private System.Windows.Forms.Panel pnlDateRange;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label lblProperty;
        private System.Windows.Forms.ComboBox cmbProperty;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel pnlHolder;
    }
}
