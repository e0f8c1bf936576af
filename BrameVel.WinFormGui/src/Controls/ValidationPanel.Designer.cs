using System.Windows.Forms;
namespace BrameVel.WinFormGui.Controls
{
    partial class ValidationPanel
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                controller.UnRegisterEvents();
            }
            base.Dispose(disposing);
        }

        #region COMPONENT DESIGNER

        private delegate void SafeRowAddCallback(BrameVel.BL.ValidationDescriptor valDescr);

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsBtnErrors = new System.Windows.Forms.ToolStripButton();
            this.tsBtnWarnings = new System.Windows.Forms.ToolStripButton();
            this.tsBtnInfo = new System.Windows.Forms.ToolStripButton();
            this.tsLabelIssuesFound = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtIssuesFound = new System.Windows.Forms.ToolStripTextBox();
            this.tsLabelRows = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtRows = new System.Windows.Forms.ToolStripTextBox();
            this.tsLblPageUrls = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtPageUrls = new System.Windows.Forms.ToolStripTextBox();
            this.tsLblSize = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtSize = new System.Windows.Forms.ToolStripTextBox();
            this.tsLblPageType = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtPageType = new System.Windows.Forms.ToolStripTextBox();
            this.tsBtnValidate = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInDom = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.dataGrid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colSeverity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFirstOccurrenceLineNumber = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colFirstOccurrenceLinePosition = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnErrors,
            this.tsBtnWarnings,
            this.tsBtnInfo,
            this.tsLabelIssuesFound,
            this.tsTxtIssuesFound,
            this.tsLabelRows,
            this.tsTxtRows,
            this.tsLblPageUrls,
            this.tsTxtPageUrls,
            this.tsLblSize,
            this.tsTxtSize,
            this.tsLblPageType,
            this.tsTxtPageType,
            this.tsBtnValidate});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tsBtnErrors
            // 
            resources.ApplyResources(this.tsBtnErrors, "tsBtnErrors");
            this.tsBtnErrors.Checked = true;
            this.tsBtnErrors.CheckOnClick = true;
            this.tsBtnErrors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsBtnErrors.Name = "tsBtnErrors";
            this.tsBtnErrors.CheckStateChanged += new System.EventHandler(this.tsBtnErrors_CheckStateChanged);
            this.tsBtnErrors.Click += new System.EventHandler(this.tsBtnErrors_Click);
            // 
            // tsBtnWarnings
            // 
            resources.ApplyResources(this.tsBtnWarnings, "tsBtnWarnings");
            this.tsBtnWarnings.Checked = true;
            this.tsBtnWarnings.CheckOnClick = true;
            this.tsBtnWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsBtnWarnings.Name = "tsBtnWarnings";
            this.tsBtnWarnings.CheckStateChanged += new System.EventHandler(this.tsBtnWarnings_CheckStateChanged);
            this.tsBtnWarnings.Click += new System.EventHandler(this.tsBtnWarnings_Click);
            // 
            // tsBtnInfo
            // 
            resources.ApplyResources(this.tsBtnInfo, "tsBtnInfo");
            this.tsBtnInfo.Checked = true;
            this.tsBtnInfo.CheckOnClick = true;
            this.tsBtnInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsBtnInfo.Name = "tsBtnInfo";
            this.tsBtnInfo.CheckStateChanged += new System.EventHandler(this.tsBtnInfo_CheckStateChanged);
            this.tsBtnInfo.Click += new System.EventHandler(this.tsBtnInfo_Click);
            // 
            // tsLabelIssuesFound
            // 
            this.tsLabelIssuesFound.Name = "tsLabelIssuesFound";
            resources.ApplyResources(this.tsLabelIssuesFound, "tsLabelIssuesFound");
            this.tsLabelIssuesFound.Click += new System.EventHandler(this.tsLabelIssuesFound_Click);
            // 
            // tsTxtIssuesFound
            // 
            resources.ApplyResources(this.tsTxtIssuesFound, "tsTxtIssuesFound");
            this.tsTxtIssuesFound.Name = "tsTxtIssuesFound";
            this.tsTxtIssuesFound.ReadOnly = true;
            this.tsTxtIssuesFound.Click += new System.EventHandler(this.tsLabelIssuesFound_Click);
            // 
            // tsLabelRows
            // 
            this.tsLabelRows.Name = "tsLabelRows";
            resources.ApplyResources(this.tsLabelRows, "tsLabelRows");
            this.tsLabelRows.Click += new System.EventHandler(this.tsLabelRows_Click);
            // 
            // tsTxtRows
            // 
            resources.ApplyResources(this.tsTxtRows, "tsTxtRows");
            this.tsTxtRows.Name = "tsTxtRows";
            this.tsTxtRows.ReadOnly = true;
            this.tsTxtRows.Click += new System.EventHandler(this.tsLabelRows_Click);
            // 
            // tsLblPageUrls
            // 
            this.tsLblPageUrls.Name = "tsLblPageUrls";
            resources.ApplyResources(this.tsLblPageUrls, "tsLblPageUrls");
            this.tsLblPageUrls.Click += new System.EventHandler(this.tsLblPageUrls_Click);
            // 
            // tsTxtPageUrls
            // 
            resources.ApplyResources(this.tsTxtPageUrls, "tsTxtPageUrls");
            this.tsTxtPageUrls.Name = "tsTxtPageUrls";
            this.tsTxtPageUrls.ReadOnly = true;
            this.tsTxtPageUrls.Click += new System.EventHandler(this.tsLblPageUrls_Click);
            // 
            // tsLblSize
            // 
            this.tsLblSize.Name = "tsLblSize";
            resources.ApplyResources(this.tsLblSize, "tsLblSize");
            this.tsLblSize.Click += new System.EventHandler(this.tsLblSize_Click);
            // 
            // tsTxtSize
            // 
            resources.ApplyResources(this.tsTxtSize, "tsTxtSize");
            this.tsTxtSize.Name = "tsTxtSize";
            this.tsTxtSize.ReadOnly = true;
            this.tsTxtSize.Click += new System.EventHandler(this.tsLblSize_Click);
            // 
            // tsLblPageType
            // 
            this.tsLblPageType.Name = "tsLblPageType";
            resources.ApplyResources(this.tsLblPageType, "tsLblPageType");
            this.tsLblPageType.Click += new System.EventHandler(this.tsLblPageType_Click);
            // 
            // tsTxtPageType
            // 
            this.tsTxtPageType.Name = "tsTxtPageType";
            this.tsTxtPageType.ReadOnly = true;
            resources.ApplyResources(this.tsTxtPageType, "tsTxtPageType");
            this.tsTxtPageType.Click += new System.EventHandler(this.tsLblPageType_Click);
            // 
            // tsBtnValidate
            // 
            this.tsBtnValidate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsBtnValidate, "tsBtnValidate");
            this.tsBtnValidate.Name = "tsBtnValidate";
            this.tsBtnValidate.Click += new System.EventHandler(this.tsBtnValidate_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miShowInCode,
            this.miShowInDom});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miShowInCode
            // 
            this.miShowInCode.Name = "miShowInCode";
            resources.ApplyResources(this.miShowInCode, "miShowInCode");
            this.miShowInCode.Click += new System.EventHandler(this.miShowInCode_Click);
            // 
            // miShowInDom
            // 
            this.miShowInDom.Name = "miShowInDom";
            resources.ApplyResources(this.miShowInDom, "miShowInDom");
            this.miShowInDom.Click += new System.EventHandler(this.miShowInDom_Click);
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.toolStrip);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.dataGrid);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToOrderColumns = true;
            this.dataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIcon,
            this.colSeverity,
            this.colFirstOccurrenceLineNumber,
            this.colFirstOccurrenceLinePosition,
            this.colCount,
            this.colMessage});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGrid.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGrid, "dataGrid");
            this.dataGrid.EnableColumnsSelection = true;
            this.dataGrid.MandatoryColumns = null;
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowContextMenu = null;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGrid.ShowRowNumbers = true;
            this.dataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            this.dataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
            // 
            // colIcon
            // 
            this.colIcon.DataPropertyName = "Severity";
            resources.ApplyResources(this.colIcon, "colIcon");
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colSeverity
            // 
            this.colSeverity.DataPropertyName = "Severity";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colSeverity.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colSeverity, "colSeverity");
            this.colSeverity.Name = "colSeverity";
            this.colSeverity.ReadOnly = true;
            // 
            // colFirstOccurrenceLineNumber
            // 
            this.colFirstOccurrenceLineNumber.DataPropertyName = "FirstOccurrenceLineNumber";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colFirstOccurrenceLineNumber.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colFirstOccurrenceLineNumber, "colFirstOccurrenceLineNumber");
            this.colFirstOccurrenceLineNumber.Name = "colFirstOccurrenceLineNumber";
            this.colFirstOccurrenceLineNumber.ReadOnly = true;
            // 
            // colFirstOccurrenceLinePosition
            // 
            this.colFirstOccurrenceLinePosition.DataPropertyName = "FirstOccurrenceLinePosition";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colFirstOccurrenceLinePosition.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colFirstOccurrenceLinePosition, "colFirstOccurrenceLinePosition");
            this.colFirstOccurrenceLinePosition.Name = "colFirstOccurrenceLinePosition";
            this.colFirstOccurrenceLinePosition.ReadOnly = true;
            // 
            // colCount
            // 
            this.colCount.DataPropertyName = "Count";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCount.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.colCount, "colCount");
            this.colCount.Name = "colCount";
            this.colCount.ReadOnly = true;
            // 
            // colMessage
            // 
            this.colMessage.DataPropertyName = "Message";
            resources.ApplyResources(this.colMessage, "colMessage");
            this.colMessage.Name = "colMessage";
            this.colMessage.ReadOnly = true;
            // 
            // ValidationPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "ValidationPanel";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public BrameVel.WinFormGui.Controls.ValidationPanelController Controller
        {
            get
            {
                return controller;
            }
        }

        private BrameVel.WinFormGui.Controls.ValidationPanelController controller;

        // ToolStrip controls
        private ToolStrip toolStrip;
        private ToolStripButton tsBtnErrors;
        private ToolStripButton tsBtnWarnings;
        private ToolStripLabel tsLabelIssuesFound;
        private ToolStripTextBox tsTxtIssuesFound;


        // DataGrid columns...
        private DataGridViewEx dataGrid;
        private DataGridViewImageColumn colIcon;
        private DataGridViewTextBoxColumn colSeverity; 
        private DataGridViewLinkColumn colFirstOccurrenceLineNumber; 
        private DataGridViewLinkColumn colFirstOccurrenceLinePosition; 
        private DataGridViewTextBoxColumn colCount;
        private DataGridViewTextBoxColumn colMessage;
        private ToolStripButton tsBtnValidate;
        private ToolStripButton tsBtnInfo;
        private ToolStripLabel tsLabelRows;
        private ToolStripTextBox tsTxtRows;
        private ToolStripLabel tsLblPageUrls;
        private ToolStripTextBox tsTxtPageUrls;
        private ToolStripLabel tsLblSize;
        private ToolStripTextBox tsTxtSize;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem miShowInCode;
        private ToolStripMenuItem miShowInDom;
        private ToolStripLabel tsLblPageType;
        private ToolStripTextBox tsTxtPageType;
        private SplitContainer splitContainer;


    }
}
