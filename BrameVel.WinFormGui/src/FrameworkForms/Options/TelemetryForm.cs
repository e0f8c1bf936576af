/*
 * Serves as the view of the telemetry options page for TelemetryFormController. It exposes the
 * opt-in checkbox through CheckbCollectTelemetryDataChecked and passes IsDirty and UpdateState
 * straight to the controller. Every change of the checkbox, whether made by the user or by code,
 * sets the controller's dirty flag.
 */
using System;
using System.Windows.Forms;

using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// GUI for the telemetry options page
    /// </summary>
    public partial class TelemetryForm : Form, ITelemetryFormView, IOptionsForm
    {

        private TelemetryFormController controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelemetryForm"/> class.
        /// </summary>
        public TelemetryForm()
        {
            InitializeComponent();

            // Created after InitializeComponent, so the checkbox exists before the controller is
            // given this view.
            controller = new TelemetryFormController(this);
        }

        /// <summary>
        /// Call controller on load
        /// </summary>
        /// <param name="e">Passed from base class</param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event first, and only then does the controller copy the
            // stored setting into the checkbox.
            base.OnLoad(e);

            controller.OnLoad();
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

        private void ckbCollectTelemetryData_CheckedChanged(object sender, EventArgs e)
        {
            // Any toggle marks the page as changed, including a toggle back to the stored value.
            controller.IsDirty = true;
        }

        /// <summary>
        /// Sets or gets checkbox state
        /// </summary>
        public bool CheckbCollectTelemetryDataChecked
        {
            get
            {
                return ckbCollectTelemetryData.Checked;
            }
            set
            {
                ckbCollectTelemetryData.Checked = value;
            }
        }

    }
}
