/*
 * Shows a crawl delay slider whose range and value the controller reads and sets through the view
 * properties. When the value changes, the controller rewrites the two read-only text boxes. The
 * default button and dirty tracking are handled by the controller too.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class InterractiveCrawlViewForm : Form, IInterractiveCrawlViewFormView, IOptionsForm
    {
        private InterractiveCrawlViewFormController controller;
        public InterractiveCrawlViewForm()
        {
            InitializeComponent();
            this.controller = new InterractiveCrawlViewFormController(this);
        }

        private void InterractiveCrawlViewForm_Load(object sender, EventArgs e)
        {
            this.controller.OnLoad();
        }

        #region IOptionsForm Members

        public bool IsDirty
        {
            get { return this.controller.IsDirty; }
        }

        public void UpdateState(AppState appState)
        {
            this.controller.UpdateState(appState);
        }

        #endregion

        /// <summary>
        /// TrackBar raises ValueChanged when Value is set in code as well, so TrackBarValue and
        /// Set2Default also refresh the text boxes through here.
        /// </summary>
        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            this.controller.UpdateTxtValues();
        }

        #region IInterractiveCrawlViewFormView Members

        /// <summary>
        /// The designer range is 10000 to 500000. Setting a Value outside the current Minimum and
        /// Maximum throws, so the minimum must be set before a lower value.
        /// </summary>
        public int TrackBarMinimum
        {
            set { this.trackBar.Minimum = value; }
        }

        public int TrackBarValue
        {
            get { return this.trackBar.Value; }
            set { this.trackBar.Value = value; }
        }

        public string TextBoxValueText
        {
            set { this.txtValue.Text = value; }
        }

        public string TextBoxTextualValueText
        {
            set { this.txtTextualValue.Text = value; }
        }

        #endregion

        private void btnSet2Default_Click(object sender, EventArgs e)
        {
            this.controller.Set2Default();
        }
    }
}
