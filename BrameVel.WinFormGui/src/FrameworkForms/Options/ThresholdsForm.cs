/*
 * Edits ten numeric crawl thresholds held in the application's shared AppState through spin boxes.
 * The constructor sets each box's lower bound from HtmlSuggestions or UrlSuggestions and then
 * loads the current AppState values. The default button only changes the controls. IsDirty
 * compares the controls with the shared AppState, and UpdateState copies the control values into
 * whichever AppState it is given, so nothing is stored until a caller invokes UpdateState.
 */
using System;
using System.Windows.Forms;
using BrameVel.BL;

namespace BrameVel.WinFormGui.FrameworkForms.Options {
    /// <summary>
    /// A form that lets the user view and edit ~global threshold that are used for flagging issues during crawls
    /// </summary>
    public partial class ThresholdsForm : Form, IOptionsForm {
        /// <summary>
        /// InitializeComponent must run first because it creates the spin boxes and sets the upper
        /// bounds (200, 300, 600 and 2048 for the four boxes that set one).
        /// </summary>
        public ThresholdsForm() {
            InitializeComponent();

            // Set MINIMUM permitted values
            this.nudMaxTitleLenght.Minimum = HtmlSuggestions.MinTitleMaxChars;
            // Minimums are set before any Value on purpose, because NumericUpDown throws
            // ArgumentOutOfRangeException when Value is set outside Minimum..Maximum. A stored
            // value below the old minimum of zero, or above a box's Maximum, would still throw in
            // the block below.
            this.nudMinTitleLenght.Minimum = HtmlSuggestions.MinTitleMinChars;
            this.nudMaxDescrLenght.Minimum = HtmlSuggestions.MinDescriptionMaxChars;
            this.nudMinDescrLenght.Minimum = HtmlSuggestions.MinDescriptionMinChars;
            this.nudMaxTitleWidth.Minimum = HtmlSuggestions.MinTitleMaxPixels;
            this.nudMaxTitleWords.Minimum = HtmlSuggestions.MinTitleMaxWords;
            this.nudMaxUrlLenght.Minimum = UrlSuggestions.MinUrlTooLongLimit;
            this.nudMaximumUrlDepth.Minimum = UrlSuggestions.MinUrlTooDeepLimit;
            this.nudMaxQsParamsNumber.Minimum = UrlSuggestions.MinQsTooManyParamsLimit;
            this.nudMaximumUrlTokens.Minimum = UrlSuggestions.MinUrlTooManyTokensLimit;

            // Set CURRENT VALUE
            Persistence.AppState appState = ObjectModel.TheApp.Instance.AppState;

            // Each AppState int widens implicitly to decimal, and each must already lie within
            // that box's Minimum and Maximum.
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
        /// Resets only the controls and does not touch AppState. Afterwards IsDirty reports true
        /// whenever any default differs from the stored value.
        /// </summary>
        private void RestoreDefaults() {
            this.nudMaxTitleLenght.Value = HtmlSuggestions.DefaultTitleMaxChars;
            this.nudMinTitleLenght.Value = HtmlSuggestions.DefaultTitleMinChars;
            this.nudMaxDescrLenght.Value = HtmlSuggestions.DefaultDescriptionMaxChars;
            this.nudMinDescrLenght.Value = HtmlSuggestions.DefaultDescriptionMinChars;
            // The title pixel width default is the literal 512, which falls inside the designer's
            // 0..600 range for this box.
            this.nudMaxTitleWidth.Value = 512;
            this.nudMaxTitleWords.Value = HtmlSuggestions.DefaultTitleMaxWords;
            this.nudMaxUrlLenght.Value = UrlSuggestions.DefaultUrlTooLongLimit;
            this.nudMaximumUrlDepth.Value = UrlSuggestions.DefaultUrlTooDeepLimit;
            this.nudMaxQsParamsNumber.Value = UrlSuggestions.DefaultQsTooManyParamsLimit;
            this.nudMaximumUrlTokens.Value = UrlSuggestions.DefaultUrlTooManyTokensLimit;
        }
        #region IOptionsForm Members

        /// <summary>
        /// Reads the shared AppState on each call, so the result reflects any change made to that
        /// state after the form opened.
        /// </summary>
        public bool IsDirty {
            get {
                Persistence.AppState appState = ObjectModel.TheApp.Instance.AppState;

                // Compares each decimal Value with its int field. A single difference is enough to
                // report the form as changed.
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
        /// Writes the same ten fields that IsDirty checks. Passing the shared AppState therefore
        /// makes IsDirty false again for whole-number values.
        /// </summary>
        public void UpdateState(Persistence.AppState appState) {
            // Casting decimal to int drops any fractional part, so 12.7 would be stored as 12.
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

        /// <summary>
        /// Wired to the button's Click event in the designer code.
        /// </summary>
        private void btnSet2Default_Click(object sender, EventArgs e) {
            this.RestoreDefaults();
        }
    }
}
