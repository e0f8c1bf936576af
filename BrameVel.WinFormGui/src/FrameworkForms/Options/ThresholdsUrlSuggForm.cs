/*
 * Serves as the view of the URL suggestions thresholds page for ThresholdsUrlSuggFormController.
 * It exposes four numeric pickers: URL length, URL depth, query-string parameters and URL tokens.
 * The Minimum properties are write-only, while the Value properties read and write the pickers
 * directly. Loading, saving, dirty checks and the restore-defaults button all go to the
 * controller, so the form holds no state beyond its controls and the controller reference.
 */
using System;
using System.Windows.Forms;

using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// GUI for the url and informative suggestions options page
    /// </summary>
    public partial class ThresholdsUrlSuggForm : Form, IThresholdsUrlSuggFormView, IOptionsForm
    {
        private ThresholdsUrlSuggFormController controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdsUrlSuggForm"/> class.
        /// </summary>
        public ThresholdsUrlSuggForm()
        {
            InitializeComponent();

            // Built after InitializeComponent, so the pickers exist before the controller is
            // handed this view.
            controller = new ThresholdsUrlSuggFormController(this);
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // The controller runs before base.OnLoad raises the Load event, so any Load handlers
            // see the pickers already filled. TelemetryForm does these two steps in the opposite
            // order.
            controller.OnLoad();

            base.OnLoad(e);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return controller.IsDirty;
            }
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        /// <param name="appState">State of the application.</param>
        public void UpdateState(AppState appState)
        {
            controller.UpdateState(appState);
        }

        private void btnSet2Default_Click(object sender, EventArgs e)
        {
            // Wired to the button's Click event in InitializeComponent.
            controller.RestoreDefaults();
        }

        /// <summary>
        /// Sets the max url lenght minimum.
        /// </summary>
        /// <value>The max url lenght minimum.</value>
        public decimal NudMaxUrlLenghtMinimum
        {
            // The designer gives every picker a minimum of 0, and this setter replaces that lower
            // bound. The maximum stays as designed: 2048 for the URL length and 100 for the other
            // three pickers.
            set
            {
                nudMaxUrlLenght.Minimum = value;
            }
        }

        /// <summary>
        /// Sets the maximum url depth minimum.
        /// </summary>
        /// <value>The maximum url depth minimum.</value>
        public decimal NudMaximumUrlDepthMinimum
        {
            set
            {
                nudMaximumUrlDepth.Minimum = value;
            }
        }

        /// <summary>
        /// Sets the max qs params number minimum.
        /// </summary>
        /// <value>The max qs params number minimum.</value>
        public decimal NudMaxQsParamsNumberMinimum
        {
            set
            {
                nudMaxQsParamsNumber.Minimum = value;
            }
        }

        /// <summary>
        /// Sets the maximum url tokens minimum.
        /// </summary>
        /// <value>The maximum url tokens minimum.</value>
        public decimal NudMaximumUrlTokensMinimum
        {
            set
            {
                nudMaximumUrlTokens.Minimum = value;
            }
        }

        /// <summary>
        /// Sets the max url lenght value.
        /// </summary>
        /// <value>The max url lenght value.</value>
        public decimal NudMaxUrlLenghtValue
        {
            // Despite the summary, this property both reads and writes the picker's Value. The
            // designer starts the value at 0.
            get
            {
                return nudMaxUrlLenght.Value;
            }
            set { nudMaxUrlLenght.Value = value; }
        }

        /// <summary>
        /// Sets the maximum url depth value.
        /// </summary>
        /// <value>The maximum url depth value.</value>
        public decimal NudMaximumUrlDepthValue
        {
            // Follows the same pattern for URL depth, whose picker has a designed range of 0 to
            // 100.
            get
            {
                return nudMaximumUrlDepth.Value;
            }
            set { nudMaximumUrlDepth.Value = value; }
        }

        /// <summary>
        /// Sets the max qs params number value.
        /// </summary>
        /// <value>The max qs params number value.</value>
        public decimal NudMaxQsParamsNumberValue
        {
            get
            {
                return nudMaxQsParamsNumber.Value;
            }
            set { nudMaxQsParamsNumber.Value = value; }
        }

        /// <summary>
        /// Sets the maximum url tokens value.
        /// </summary>
        /// <value>The maximum url tokens value.</value>
        public decimal NudMaximumUrlTokensValue
        {
            get
            {
                return nudMaximumUrlTokens.Value;
            }
            set { nudMaximumUrlTokens.Value = value; }
        }
    }
}
