using System;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.FrameworkForms.Options {
    /// <summary>
    /// A form that lets the user view and edit ~global threshold that are used for flagging issues during crawls
    /// </summary>
    public partial class ThresholdsForm : Form, IOptionsForm {
        /// <summary>
        /// Minimums are set in code, while maximums come from the designer: title 200, description
        /// 300, title width 600, address length 2048. Assigning a Value outside Minimum..Maximum
        /// throws ArgumentOutOfRangeException, so the minimums must be set before the stored values
        /// are loaded.
        /// </summary>
        public ThresholdsForm() {
            InitializeComponent();

            // Set MINIMUM permitted values
            this.nudMaxTitleLenght.Minimum = 60;
            this.nudMinTitleLenght.Minimum = 25;
            this.nudMaxDescrLenght.Minimum = 120;
            this.nudMinDescrLenght.Minimum = 40;
            this.nudMaxTitleWidth.Minimum = 480;
            this.nudMaxTitleWords.Minimum = 10;
            this.nudMaxUrlLenght.Minimum = 75;
            this.nudMaximumUrlDepth.Minimum = 1;
            this.nudMaxQsParamsNumber.Minimum = 0;
            this.nudMaximumUrlTokens.Minimum = 8;

            // Set CURRENT VALUE
            Persistence.AppState appState = ObjectModel.TheApp.Instance.AppState;

            // Each stored setting must fall within its control's range, for example title max
            // chars between 60 and 200, or construction throws.
            this.nudMaxTitleLenght.Value = appState.HtmlCriteriaTitleMaxChars;
            this.nudMinTitleLenght.Value = appState.HtmlCriteriaTitleMinChars;
            this.nudMaxDescrLenght.Value = appState.HtmlCriteriaDescriptionMaxChars;
            this.nudMinDescrLenght.Value = appState.HtmlCriteriaDescriptionMinChars;
            this.nudMaxTitleWidth.Value = appState.HtmlCriteriaTitleMaxPixels;
            this.nudMaxTitleWords.Value = appState.HtmlCriteriaTitleMaxWords;
            this.nudMaxUrlLenght.Value = appState.UrlCriteriaUrlTooLongLimit;
            this.nudMaximumUrlDepth.Value = appState.UrlCriteriaUrlTooDeepLimit;
            this.nudMaxQsParamsNumber.Value = appState.UrlCriteriaQsTooManyParamsLimit;
            this.nudMaximumUrlTokens.Value = appState.UrlCriteriaUrlTooManyTokensLimit;
        }

        /// <summary>
        /// Defaults, all within the control ranges. Values only change on screen; nothing reaches
        /// AppState until UpdateState is called.
        /// </summary>
        private void RestoreDefaults() {
            this.nudMaxTitleLenght.Value = 70;
            this.nudMinTitleLenght.Value = 30;
            this.nudMaxDescrLenght.Value = 150;
            this.nudMinDescrLenght.Value = 50;
            this.nudMaxTitleWidth.Value = 512;
            this.nudMaxTitleWords.Value = 12;
            this.nudMaxUrlLenght.Value = 90;
            this.nudMaximumUrlDepth.Value = 4;
            this.nudMaxQsParamsNumber.Value = 2;
            this.nudMaximumUrlTokens.Value = 16;
        }
        #region IOptionsForm Members

        /// <summary>
        /// Compares every control with the stored AppState, so a form reset to defaults counts as
        /// dirty only where a default differs from the saved value.
        /// </summary>
        public bool IsDirty {
            get {
                Persistence.AppState appState = ObjectModel.TheApp.Instance.AppState;

                return 
                    this.nudMaxTitleLenght.Value != appState.HtmlCriteriaTitleMaxChars
                    || this.nudMinTitleLenght.Value != appState.HtmlCriteriaTitleMinChars
                    || this.nudMaxDescrLenght.Value != appState.HtmlCriteriaDescriptionMaxChars
                    || this.nudMinDescrLenght.Value != appState.HtmlCriteriaDescriptionMinChars
                    || this.nudMaxTitleWidth.Value != appState.HtmlCriteriaTitleMaxPixels
                    || this.nudMaxTitleWords.Value != appState.HtmlCriteriaTitleMaxWords
                    || this.nudMaxUrlLenght.Value != appState.UrlCriteriaUrlTooLongLimit
                    || this.nudMaximumUrlDepth.Value != appState.UrlCriteriaUrlTooDeepLimit
                    || this.nudMaxQsParamsNumber.Value != appState.UrlCriteriaQsTooManyParamsLimit
                    || this.nudMaximumUrlTokens.Value != appState.UrlCriteriaUrlTooManyTokensLimit;
            }
        }

        /// <summary>
        /// NumericUpDown values are decimal but have no decimal places set here, so the int cast
        /// keeps the whole value.
        /// </summary>
        public void UpdateState(Persistence.AppState appState) {
            appState.HtmlCriteriaTitleMaxChars = (int)this.nudMaxTitleLenght.Value;
            appState.HtmlCriteriaTitleMinChars = (int)this.nudMinTitleLenght.Value;
            appState.HtmlCriteriaDescriptionMaxChars = (int)this.nudMaxDescrLenght.Value;
            appState.HtmlCriteriaDescriptionMinChars = (int)this.nudMinDescrLenght.Value;
            appState.HtmlCriteriaTitleMaxPixels = (int)this.nudMaxTitleWidth.Value;
            appState.HtmlCriteriaTitleMaxWords = (int)this.nudMaxTitleWords.Value;
            appState.UrlCriteriaUrlTooLongLimit = (int)this.nudMaxUrlLenght.Value;
            appState.UrlCriteriaUrlTooDeepLimit = (int)this.nudMaximumUrlDepth.Value;
            appState.UrlCriteriaQsTooManyParamsLimit = (int)this.nudMaxQsParamsNumber.Value;
            appState.UrlCriteriaUrlTooManyTokensLimit = (int)this.nudMaximumUrlTokens.Value;
        }

        #endregion

        private void btnSet2Default_Click(object sender, EventArgs e) {
            this.RestoreDefaults();
        }
    }
}
