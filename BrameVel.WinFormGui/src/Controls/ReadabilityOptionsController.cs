/*
 * Checks the path filter text against the chosen syntax and turns each options-view click into a
 * public event, so consumers subscribe here instead of to the controls. The view calls the On…
 * methods from its own event wiring, and each method simply forwards its sender and arguments to
 * whoever has subscribed.
 */
using System;
using System.Text.RegularExpressions;
using BrameVel.BL.Readability;
using BrameVel.BL.Utils;
using BrameVel.WinFormGui.Forms.Readability;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    public class ReadabilityOptionsController
    {
        private IReadabilityOptionsView view;

        public ReadabilityOptionsController(IReadabilityOptionsView view)
        {
            this.view = view;
        }


        /// <summary>
        /// Returns null when the filter is acceptable and a localized error message otherwise. Only
        /// Regex syntax is checked, through RegExHelper.IsRegexPatternValid, so plain-text and
        /// wildcard filters always pass. For example, a pattern that the helper rejects yields
        /// Strings.MessageInvalidRegEx, while the same text under Wildcard returns null.
        /// </summary>
        public string ValidatePathFilter(string pathFilter, PathFilterSyntaxType pathSyntaxType)
        {
            string pathFilterErrorMessage = null;
            // A null or empty filter means there is nothing to check, so the result stays null for
            // every syntax type.
            if (!string.IsNullOrEmpty(pathFilter))
            {
                switch (pathSyntaxType)
                {
                    case PathFilterSyntaxType.Regex:
                        if (!RegExHelper.IsRegexPatternValid(pathFilter))
                        {
                            pathFilterErrorMessage = Strings.MessageInvalidRegEx;
                        }
                        break;
                    case PathFilterSyntaxType.PlainText:
                        break;
                    case PathFilterSyntaxType.Wildcard:
                        break;
                }
            }
            return pathFilterErrorMessage;
        }

        public event EventHandler PathFilterClick;
        public void OnPathFilter_Click(object sender, EventArgs e)
        {
            // Copying the delegate to a local before the null check keeps a subscriber that
            // unsubscribes between the check and the call from causing a null invocation; every
            // forwarding method below uses the same pattern.
            var evtHandler = this.PathFilterClick;
            if (evtHandler != null) evtHandler(sender, e);
        }

        public event EventHandler PathFilterSyntaxTypeClick;
        public void OnPathFilterSyntaxType_Click(object sender, EventArgs e)
        {
            var evtHandler = this.PathFilterSyntaxTypeClick;
            if (evtHandler != null) evtHandler(sender, e);
        }

        public event EventHandler SkipNoIndexClick;
        public void OnSkipNoIndex_Click(object sender, EventArgs e)
        {
            var evtHandler = this.SkipNoIndexClick;
            if (evtHandler != null) evtHandler(sender, e);
        }

        public event EventHandler SkipNonCanonicalClick;
        public void OnSkipNonCanonical_Click(object sender, EventArgs e)
        {
            var evtHandler = this.SkipNonCanonicalClick;
            if (evtHandler != null) evtHandler(sender, e);
        }

        public event EventHandler SkipEmptyElementsClick;
        public void OnSkipEmptyElements_Click(object sender, EventArgs e)
        {
            var evtHandler = this.SkipEmptyElementsClick;
            if (evtHandler != null) evtHandler(sender, e);
        }

        public event EventHandler ColorizeClick;
        public void OnColorize_Click(object sender, EventArgs e)
        {
            var evtHandler = this.ColorizeClick;
            if (evtHandler != null) evtHandler(sender, e);
        }

        /// <summary>
        /// Raised separately from ColorizeClick because CheckedChanged also fires when the Colorize
        /// property is set in code.
        /// </summary>
        public event EventHandler ColorizeCheckedChanged;
        public void OnColorize_CheckedChanged(object sender, EventArgs e)
        {
            var evtHandler = this.ColorizeCheckedChanged;
            if (evtHandler != null) evtHandler(sender, e);
        }

        /// <summary>
        /// Raised both by the checkbox and by its numeric picker; the sender identifies which one
        /// was clicked.
        /// </summary>
        public event EventHandler SkipLessWordsThanClick;
        public void OnSkipLessWordsThan_Click(object sender, EventArgs e)
        {
            var evtHandler = this.SkipLessWordsThanClick;
            if (evtHandler != null) evtHandler(sender, e);
        }

        public event EventHandler SkipLessSentencesThanClick;
        public void OnSkipLessSentencesThan_Click(object sender, EventArgs e)
        {
            var evtHandler = this.SkipLessSentencesThanClick;
            if (evtHandler != null) evtHandler(sender, e);
        }
    }
}
