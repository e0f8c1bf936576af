/*
 * Options page for the limits the performance suggestions flag pages against: size, download time,
 * time to first byte, view state, images, nested tables, DOM depth and size, and scripts and style
 * sheets (how many, blocking, duplicated). ThresholdsPerfSuggFormController loads, compares and
 * saves them and restores the defaults.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class ThresholdsPerfSuggForm : Form, IThresholdsPerfSuggFormView, IOptionsForm
    {
        private readonly ThresholdsPerfSuggFormController controller;

        public ThresholdsPerfSuggForm()
        {
            InitializeComponent();
            controller = new ThresholdsPerfSuggFormController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.OnLoad();
        }

        private void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            controller.RestoreDefaults();
        }

        public bool IsDirty
        {
            get { return controller.IsDirty; }
        }

        public void UpdateState(AppState appState)
        {
            controller.UpdateState(appState);
        }

        public decimal NudMaxPageSizeValue { get { return nudMaxPageSize.Value; } set { nudMaxPageSize.Value = value; } }
        public decimal NudMaxDownloadTimeValue { get { return nudMaxDownloadTime.Value; } set { nudMaxDownloadTime.Value = value; } }
        public decimal NudMaxTtfbValue { get { return nudMaxTtfb.Value; } set { nudMaxTtfb.Value = value; } }
        public decimal NudMaxViewStateSizeValue { get { return nudMaxViewStateSize.Value; } set { nudMaxViewStateSize.Value = value; } }
        public decimal NudImgNrLimitValue { get { return nudImgNrLimit.Value; } set { nudImgNrLimit.Value = value; } }
        public decimal NudNestedTablesLimitValue { get { return nudNestedTablesLimit.Value; } set { nudNestedTablesLimit.Value = value; } }
        public decimal NudDomDepthLimitValue { get { return nudDomDepthLimit.Value; } set { nudDomDepthLimit.Value = value; } }
        public decimal NudDomElementLimitValue { get { return nudDomElementLimit.Value; } set { nudDomElementLimit.Value = value; } }
        public decimal NudScriptsMoreThanLimitValue { get { return nudScriptsMoreThanLimit.Value; } set { nudScriptsMoreThanLimit.Value = value; } }
        public decimal NudBlockingScriptsLimitValue { get { return nudBlockingScriptsLimit.Value; } set { nudBlockingScriptsLimit.Value = value; } }
        public decimal NudDuplicateScriptsLimitValue { get { return nudDuplicateScriptsLimit.Value; } set { nudDuplicateScriptsLimit.Value = value; } }
        public decimal NudStylesMoreThanLimitValue { get { return nudStylesMoreThanLimit.Value; } set { nudStylesMoreThanLimit.Value = value; } }
        public decimal NudBlockingStylesLimitValue { get { return nudBlockingStylesLimit.Value; } set { nudBlockingStylesLimit.Value = value; } }
        public decimal NudDuplicateStylesLimitValue { get { return nudDuplicateStylesLimit.Value; } set { nudDuplicateStylesLimit.Value = value; } }
    }
}
