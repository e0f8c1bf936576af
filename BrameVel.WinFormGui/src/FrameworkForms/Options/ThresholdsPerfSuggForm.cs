/*
 * Options page for the limits the performance suggestions check pages against: size, download and
 * first-byte times, view state, images, nested tables, DOM depth and size, and the number of
 * scripts and style sheets, blocking or duplicated. ThresholdsPerfSuggFormController loads, restores
 * and saves them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Builds one picker per caption in a loop, and each Nud…Value property reads and writes the
    /// picker at a fixed index. The controller fills, restores and reads all fourteen values
    /// through these properties.
    /// </summary>
    public class ThresholdsPerfSuggForm : Form, IThresholdsPerfSuggFormView, IOptionsForm
    {
        /// <summary>
        /// The order of captions fixes the index of each picker. Each property below must use the
        /// index of its caption, so reordering or inserting a caption moves every later row under
        /// the wrong property.
        /// </summary>
        private static readonly string[] captions =
        {
            "Largest page size (KB)",
            "Longest download time (ms)",
            "Longest time to first byte (ms)",
            "Largest view state (KB)",
            "Most images per page",
            "Most nested tables",
            "Deepest DOM",
            "Most DOM elements",
            "Most scripts",
            "Most blocking scripts",
            "Most duplicate scripts",
            "Most style sheets",
            "Most blocking style sheets",
            "Most duplicate style sheets"
        };

        private readonly ThresholdsPerfSuggFormController controller;
        /// <summary>
        /// Sized from captions.Length and filled in InitializeComponent, so a new caption gets a
        /// row and a picker without other changes here.
        /// </summary>
        private readonly NumericUpDown[] nuds = new NumericUpDown[captions.Length];
        private readonly Button btnRestoreDefaults = new Button();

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

        /// <summary>
        /// OptionsDialogController reads this both to report changes and to decide whether Save
        /// calls UpdateState for this page.
        /// </summary>
        public bool IsDirty
        {
            get { return controller.IsDirty; }
        }

        public void UpdateState(AppState appState)
        {
            controller.UpdateState(appState);
        }

        /// <summary>
        /// Index 0 matches the first caption, the page size in KB.
        /// </summary>
        public decimal NudMaxPageSizeValue
        {
            get { return nuds[0].Value; }
            set { nuds[0].Value = value; }
        }

        public decimal NudMaxDownloadTimeValue
        {
            get { return nuds[1].Value; }
            set { nuds[1].Value = value; }
        }

        public decimal NudMaxTtfbValue
        {
            get { return nuds[2].Value; }
            set { nuds[2].Value = value; }
        }

        public decimal NudMaxViewStateSizeValue
        {
            get { return nuds[3].Value; }
            set { nuds[3].Value = value; }
        }

        public decimal NudImgNrLimitValue
        {
            get { return nuds[4].Value; }
            set { nuds[4].Value = value; }
        }

        public decimal NudNestedTablesLimitValue
        {
            get { return nuds[5].Value; }
            set { nuds[5].Value = value; }
        }

        public decimal NudDomDepthLimitValue
        {
            get { return nuds[6].Value; }
            set { nuds[6].Value = value; }
        }

        public decimal NudDomElementLimitValue
        {
            get { return nuds[7].Value; }
            set { nuds[7].Value = value; }
        }

        /// <summary>
        /// Index 8 matches the "Most scripts" caption, not a "more than" limit of its own.
        /// </summary>
        public decimal NudScriptsMoreThanLimitValue
        {
            get { return nuds[8].Value; }
            set { nuds[8].Value = value; }
        }

        public decimal NudBlockingScriptsLimitValue
        {
            get { return nuds[9].Value; }
            set { nuds[9].Value = value; }
        }

        public decimal NudDuplicateScriptsLimitValue
        {
            get { return nuds[10].Value; }
            set { nuds[10].Value = value; }
        }

        public decimal NudStylesMoreThanLimitValue
        {
            get { return nuds[11].Value; }
            set { nuds[11].Value = value; }
        }

        public decimal NudBlockingStylesLimitValue
        {
            get { return nuds[12].Value; }
            set { nuds[12].Value = value; }
        }

        /// <summary>
        /// Index 13 is the last caption; a property using an index of captions.Length or more would
        /// throw.
        /// </summary>
        public decimal NudDuplicateStylesLimitValue
        {
            get { return nuds[13].Value; }
            set { nuds[13].Value = value; }
        }

        /// <summary>
        /// Row i puts its label at y = 14 + i * 26 and its picker two pixels higher. For example,
        /// row 13 sits at 352 and 350, and the button lands at 14 + 14 * 26 = 378, ending at 404
        /// inside the 420-pixel client area. Maximum is raised to int.MaxValue because the default
        /// limit of 100 would make setting a value such as a download time of 3000 ms throw.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Performance thresholds";
            ClientSize = new Size(460, 420);
            for (int i = 0; i < captions.Length; i++)
            {
                var label = new Label { Text = captions[i] };
                label.SetBounds(12, 14 + i * 26, 280, 20);
                nuds[i] = new NumericUpDown { Maximum = int.MaxValue };
                nuds[i].SetBounds(300, 12 + i * 26, 100, 22);
                Controls.Add(label);
                Controls.Add(nuds[i]);
            }
            btnRestoreDefaults.SetBounds(12, 14 + captions.Length * 26, 140, 26);
            btnRestoreDefaults.Text = "Restore defaults";
            btnRestoreDefaults.Click += (sender, e) => controller.RestoreDefaults();
            Controls.Add(btnRestoreDefaults);
            ResumeLayout(false);
        }
    }
}
