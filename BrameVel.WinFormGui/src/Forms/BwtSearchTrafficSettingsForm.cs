/*
 * Acts as the passive view for the search-traffic settings dialog. Every user event goes to
 * BwtSearchTrafficSettingsFormController, and the controller drives the controls back only through
 * the explicit IBwtSearchTrafficSettingsFormView members. The controller is built in the
 * constructor and starts its work from OnLoad. The processEvents flag stays false until a site
 * load finishes, so site and date-picker changes made before then are not validated, while
 * date-range changes are always forwarded. The OK button keeps the dialog open until the
 * controller's validation passes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.BL.BWT;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public partial class BwtSearchTrafficSettingsForm : Form, IBwtSearchTrafficSettingsFormView
    {
        private readonly BwtSearchTrafficSettingsFormController controller;
        /// <summary>
        /// Set once BwtSitesLoaded runs and never reset; it gates the site and date-picker
        /// handlers.
        /// </summary>
        private bool processEvents;

        public BwtSearchTrafficSettingsForm()
        {
            InitializeComponent();
            Icon = ImgResources.bwt16_icon;
            // Created after InitializeComponent so the controls already exist, because the
            // controller reads the synchronization context in its constructor.
            controller = new BwtSearchTrafficSettingsFormController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so the date-range combo is filled and the site load has
            // started before any Load handlers run.
            controller.OnFormLoad();
            base.OnLoad(e);
        }

        private void btnReloadSites_Click(object sender, EventArgs e)
        {
            // Bypasses the static site cache and refetches, replacing the cache if the fetch
            // succeeds.
            controller.LoadBwtSitesAsync(useCachedSites: false);
        }

        private void cmbProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!processEvents) return;
            controller.cmbProperty_SelectedIndexChanged();
        }

        private void cmbDateRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Not gated by processEvents, so the date pickers follow the range combo even before
            // sites arrive.
            controller.cmbDateRange_SelectedIndexChanged();
        }

        private void dtpStartDate_ValueChanged(object sender, EventArgs e)
        {
            if (!processEvents) return;
            controller.dtpStartDate_ValueChanged();
        }

        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            if (!processEvents) return;
            controller.dtpEndDate_ValueChanged();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            bool isValid = controller.ValidateAll();

            if (!isValid)
            {
                // Both the button's and the form's DialogResult are reset to None, so a failed
                // validation leaves the dialog open with the error icons showing.
                btnOK.DialogResult = DialogResult.None;
                DialogResult = DialogResult.None;
            }
            else
            {
                btnOK.DialogResult = DialogResult.OK;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Called on the controller's background loading thread and does nothing here.
        /// </summary>
        public void BwtSitesLoading()
        {
        }

        public void BwtSitesLoaded()
        {
            // Called from the controller's background thread in its finally block, so it runs
            // after both a successful and a failed load.
            processEvents = true;
        }

        #region IBwtSearchTrafficSettingsFormView members

        System.Threading.SynchronizationContext IBwtSearchTrafficSettingsFormView.GetSynchronizationContext()
        {
            // When no context is installed, a default one is created; the controller posts its
            // loading results through whatever context this returns.
            System.Threading.SynchronizationContext result = System.Threading.SynchronizationContext.Current;
            if (result == null)
            {
                result = new System.Threading.SynchronizationContext();
            }
            return result;
        }

        /// <summary>
        /// LicenseManager.UsageMode also reports design time in cases where DesignMode is not yet
        /// set.
        /// </summary>
        bool IBwtSearchTrafficSettingsFormView.IsDesignMode => DesignMode || (LicenseManager.UsageMode == LicenseUsageMode.Designtime);

        void IBwtSearchTrafficSettingsFormView.SetContentEnabled(bool enabled)
        {
            pnlHolder.Enabled = enabled;
        }

        void IBwtSearchTrafficSettingsFormView.SetPanelDatesEnabled(bool enabled)
        {
            pnlDateRange.Enabled = enabled;
        }

        void IBwtSearchTrafficSettingsFormView.FillComboDateRanges()
        {
            LocalizedEnumComboHelper.SetDataSource<SearchTrafficCriteria.EnumDateRange>(cmbDateRange);
        }

        void IBwtSearchTrafficSettingsFormView.FillComboSites(System.Collections.Generic.List<string> gwtVerifiedSites)
        {
            // The text is cleared first so an earlier error message or typed text does not remain
            // when the new list is bound.
            cmbProperty.Text = string.Empty;
            cmbProperty.DataSource = gwtVerifiedSites;
        }

        SearchTrafficCriteria.EnumDateRange IBwtSearchTrafficSettingsFormView.SelectedEnumDateRange
        {
            get => LocalizedEnumComboHelper.GetSelectedValue<SearchTrafficCriteria.EnumDateRange>(cmbDateRange);
            // The enum's numeric value is used as the index, so the combo items must be listed in
            // enum-value order starting at zero.
            set => cmbDateRange.SelectedIndex = (int)value;
        }

        void IBwtSearchTrafficSettingsFormView.SetSiteComboText(string text) => cmbProperty.Text = text;

        string IBwtSearchTrafficSettingsFormView.SelectedSite
        {
            get => GetSelectedSite(cmbProperty.SelectedIndex);
            set
            {
                string property = value;
                // With no items loaded, the setter leaves the combo untouched.
                if (cmbProperty.Items.Count == 0) return;
                int index = FindPropertyIndex(property);
                if (index != -1) cmbProperty.SelectedIndex = index;
                else
                {
                    // Null, empty or unmatched values clear both the text and the selection, so
                    // IsASiteSelected then returns false.
                    cmbProperty.ResetText();
                    cmbProperty.SelectedIndex = -1;
                }
            }
        }

        void IBwtSearchTrafficSettingsFormView.SetStartDateMin(DateTime date) => dtpStartDate.MinDate = date;

        void IBwtSearchTrafficSettingsFormView.SetStartDateMax(DateTime date) => dtpStartDate.MaxDate = date;

        DateTime IBwtSearchTrafficSettingsFormView.StartDateValue
        {
            get => dtpStartDate.Value;
            set => dtpStartDate.Value = value;
        }

        void IBwtSearchTrafficSettingsFormView.SetEndDateMin(DateTime date) => dtpEndDate.MinDate = date;

        DateTime IBwtSearchTrafficSettingsFormView.EndDateMax
        {
            get => dtpEndDate.MaxDate;
            set => dtpEndDate.MaxDate = value;
        }

        DateTime  IBwtSearchTrafficSettingsFormView.EndDateValue
        {
            get => dtpEndDate.Value;
            set => dtpEndDate.Value = value;
        }

        /// <summary>
        /// Both checks are needed, because an empty list and a cleared selection each count as no
        /// site.
        /// </summary>
        bool IBwtSearchTrafficSettingsFormView.IsASiteSelected() => cmbProperty.Items.Count != 0 && cmbProperty.SelectedIndex != -1;

        /// <summary>
        /// Removes the error icons from every control, not only the one being edited.
        /// </summary>
        void IBwtSearchTrafficSettingsFormView.ClearErrors() => errorProvider.Clear();

        void IBwtSearchTrafficSettingsFormView.SetValidationErrorOnProperty(string errorMessage) => SetValidationErrorOnControl(cmbProperty, errorMessage);

        void IBwtSearchTrafficSettingsFormView.SetValidationErrorOnStartDate(string errorMessage) => SetValidationErrorOnControl(dtpStartDate, errorMessage);

        void IBwtSearchTrafficSettingsFormView.SetValidationErrorOnEndDate(string errorMessage) => SetValidationErrorOnControl(dtpEndDate, errorMessage);

        BwtSearchTrafficSettingsFormController IBwtSearchTrafficSettingsFormView.Controller => controller;

        #endregion

        private void SetValidationErrorOnControl(Control control, string errorMessage)
        {
            // Negative padding draws the icon 30 pixels inside the control's edge instead of
            // beside it.
            errorProvider.SetIconPadding(control, -30);
            errorProvider.SetError(control, errorMessage);
        }

        private string GetSelectedSite(int index)
        {
            // Items are the host strings bound in FillComboSites, so the cast to string holds.
            return (string)cmbProperty.Items[index];
        }

        private int FindPropertyIndex(string property)
        {
            // Null or empty never matches, even if the list held an empty entry.
            if (string.IsNullOrEmpty(property)) return -1;

            for (int i = 0; i < cmbProperty.Items.Count; i++)
            {
                string compareProperty = GetSelectedSite(i);
                // Comparison is exact and case-sensitive, and the first match wins.
                if (compareProperty == property) return i;
            }
            return -1;
        }
    }
}
