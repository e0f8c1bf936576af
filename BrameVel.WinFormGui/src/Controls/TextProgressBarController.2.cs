/*
 * Keeps the state of a text progress bar, namely a maximum, a current value and a fraction, and
 * pushes the value to an ITextProgressBarView. The Percentage setter takes a fraction and derives
 * the bar value, while SetValue takes an absolute value and derives the fraction, raising the
 * maximum when it is exceeded. BuildText formats a label from whichever of these was set last.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace BrameVel.WinFormGui.Controls
{
    public class TextProgressBarController
    {
        public TextProgressBarController(ITextProgressBarView view) {
            this.view = view;
        }
        ITextProgressBarView view;

        public string ActionText { get; set; }

        public bool ShowPercentageOnly { get; set; }
        public bool ShowDecimalValues { get; set; }


        /// <summary>
        /// Defaults to 100 until SetMaximum is called.
        /// </summary>
        int maximum = 100;
        public void SetMaximum(int top) {
            maximum = top;
            view.Maximum = top;
        }

        public int GetMaximum() {
            return maximum;
        }

        double percentage;
        public double Percentage {
            get {
                return percentage;
            }
            set {
                double adjusted = value;
                percentage = adjusted;
                int limit = GetMaximum();
                // The fraction is scaled by the maximum and truncated: with maximum 200, 0.25
                // gives 50. Above 1.0 the value clamps to the maximum, but the stored fraction
                // keeps the raw input.
                int currentProgress = (int)(limit * adjusted);
                if (currentProgress > limit)
                {
                    currentProgress = limit;
                }
                currValue = currentProgress;
                view.SetValue(currentProgress);
            }
        }

        public string BuildText()
        {
            double proc = percentage;
            string currentActionText = string.Empty;
            if (!string.IsNullOrEmpty(ActionText))
            {
                currentActionText = ActionText + " ";
            }
            if (ShowPercentageOnly)
            {
                string format = ShowDecimalValues ? "{1}{0:0.0%}" : "{1}{0:0%}";
                return String.Format(CultureInfo.CurrentCulture, format, proc, currentActionText);
            } 
            else
            {
                // Produces text such as "Saving 50 / 200 (25%)". With decimals enabled the
                // percentage shows up to two decimals, otherwise up to one.
                string format = ShowDecimalValues ? "{3}{0} / {1} ({2:0.##%})" : "{3}{0} / {1} ({2:0.#%})";

                return String.Format(CultureInfo.CurrentCulture, format, currValue, maximum, proc, currentActionText);
            }
        }

        /// <summary>
        /// The last bar value, updated by both the Percentage setter and SetValue.
        /// </summary>
        int currValue;

        

        public void SetValue(int current)
        {
            // With maximum 100, SetValue(150) raises the maximum to 150 and gives a fraction of
            // 1.0. A maximum of 0 yields fraction 0 instead of dividing by zero.
            if (GetMaximum() < current)
            {
                SetMaximum(current);
            }
            currValue = current;
            percentage = GetMaximum() > 0 ? (double)current / GetMaximum() : 0;
            view.SetValue(current);
        }

        public bool IsFormDisposed
        {
            get {
                return view.IsFormDisposed;
            }
        }
    }
}
