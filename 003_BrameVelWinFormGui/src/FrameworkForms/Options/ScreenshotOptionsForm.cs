/*
 * Options page for screenshots: the largest width of a stored miniature and the colour of the
 * line that marks the fold, with a button that restores both defaults. The logic sits in
 * ScreenshotOptionsFormController.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class ScreenshotOptionsForm : Form, IScreenshotOptionsFormView, IOptionsForm
    {
        private readonly ScreenshotOptionsFormController controller;

        public ScreenshotOptionsForm()
        {
            InitializeComponent();
            controller = new ScreenshotOptionsFormController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.ScreenshotOptionsForm_Load();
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

        public decimal NudMaxMiniatureWidthMinimum
        {
            get { return nudMaxMiniatureWidth.Minimum; }
            set { nudMaxMiniatureWidth.Minimum = value; }
        }

        public decimal NudMaxMiniatureWidthMaximum
        {
            set { nudMaxMiniatureWidth.Maximum = value; }
        }

        public decimal NudMaxMiniatureWidthValue
        {
            get { return nudMaxMiniatureWidth.Value; }
            set { nudMaxMiniatureWidth.Value = value; }
        }

        public VssColor ColorComboSelectedColor
        {
            get { return colorCombo.SelectedColor.ToVssColor(); }
            set { colorCombo.SelectedColor = value.ToColor(); }
        }

        public void ColorComboRefresh()
        {
            colorCombo.Refresh();
        }
    }
}
