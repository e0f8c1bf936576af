/*
 * Options page for screenshots: the largest width of a miniature and the colour of the line that
 * marks the fold of the page. ScreenshotOptionsFormController loads and saves the values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Shows the fold colour as a swatch panel rather than a combo box; the chosen colour lives in
    /// foldColor, and the panel only displays it.
    /// </summary>
    public class ScreenshotOptionsForm : Form, IScreenshotOptionsFormView, IOptionsForm
    {
        private readonly ScreenshotOptionsFormController controller;
        private readonly Label lblMaxMiniatureWidth = new Label();
        private readonly NumericUpDown nudMaxMiniatureWidth = new NumericUpDown();
        private readonly Label lblFoldColor = new Label();
        private readonly Panel pnlFoldColor = new Panel();
        private readonly Button btnFoldColor = new Button();
        private readonly Button btnRestoreDefaults = new Button();
        /// <summary>
        /// Holds the colour the controller reads back; only ColorComboSelectedColor writes it, so
        /// the swatch is repainted on every change.
        /// </summary>
        private VssColor foldColor;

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

        /// <summary>
        /// Only a setter exists, so the controller sets the upper bound; it must be in place before
        /// NudMaxMiniatureWidthValue is set, or NumericUpDown throws for a value above it.
        /// </summary>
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
            get { return foldColor; }
            set
            {
                foldColor = value;
                ColorComboRefresh();
            }
        }

        /// <summary>
        /// Repaints the swatch from foldColor without changing the colour, so the controller can
        /// call it on its own.
        /// </summary>
        public void ColorComboRefresh()
        {
            pnlFoldColor.BackColor = foldColor.ToColor();
        }

        /// <summary>
        /// The dialog opens on the current colour, and only OK changes it; Cancel leaves foldColor
        /// and the swatch as they were, and the using block disposes the dialog either way.
        /// </summary>
        private void ChooseFoldColor()
        {
            using (var dialog = new ColorDialog { Color = foldColor.ToColor() })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ColorComboSelectedColor = dialog.Color.ToVssColor();
            }
        }

        /// <summary>
        /// Restore defaults goes straight to the controller, which sets values back through the
        /// view properties.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Screenshots";
            ClientSize = new Size(460, 300);

            lblMaxMiniatureWidth.SetBounds(12, 14, 250, 20);
            lblMaxMiniatureWidth.Text = "Largest miniature width (pixels):";
            nudMaxMiniatureWidth.SetBounds(270, 12, 80, 22);
            lblFoldColor.SetBounds(12, 46, 250, 20);
            lblFoldColor.Text = "Colour of the fold line:";
            pnlFoldColor.SetBounds(270, 44, 40, 22);
            pnlFoldColor.BorderStyle = BorderStyle.FixedSingle;
            btnFoldColor.SetBounds(316, 43, 34, 24);
            btnFoldColor.Text = "...";
            btnFoldColor.Click += (sender, e) => ChooseFoldColor();
            btnRestoreDefaults.SetBounds(12, 80, 140, 26);
            btnRestoreDefaults.Text = "Restore defaults";
            btnRestoreDefaults.Click += (sender, e) => controller.RestoreDefaults();

            Controls.AddRange(new Control[] { lblMaxMiniatureWidth, nudMaxMiniatureWidth, lblFoldColor, pnlFoldColor, btnFoldColor, btnRestoreDefaults });
            ResumeLayout(false);
        }
    }
}
