/*
 * Tracks a progress value against a maximum, pushes it to a view and formats a status text from
 * it. Both Percentage and SetValue move the bar. The percent in BuildText follows whichever of
 * them was called last.
 */
using System;
using System.Globalization;

namespace BrameVel.WinFormGui.Controls {

    public class TextProgressBarController {
        ITextProgressBarView view;

        public string ActionText { get; set; }
        int maximum = 100;
        int currValue = 0;
        public TextProgressBarController(ITextProgressBarView view) {
            this.view = view;
        }

        public bool ShowPercentageOnly { get; set; }
        public bool ShowDecimalValues { get; set; }
        public void SetMaximum(int top) {
            maximum = top;
            view.Maximum = top;
        }

        public int GetMaximum() {
            return maximum;
        }

        double percentage;

        /// <summary>
        /// Set from 0.0 to 1.0
        /// </summary>
        public double Percentage {
            get { return percentage; }
            set {
                double perc = value;
                percentage = perc;

                int max = GetMaximum();
                // The value is truncated toward zero and capped at the maximum. With a maximum of
                // 200, 0.456 gives 91 and 1.2 gives 200.
                int x = (int)(max * perc);
                if (x > max) x = max;
                currValue = x;
                view.SetValue(x);
            }
        }

        public string BuildText() {
            double currPercentage = percentage;
            string prefix = string.Empty;
            if (!string.IsNullOrEmpty(ActionText))
                prefix = ActionText + " ";
            if (ShowPercentageOnly) {
                // With ActionText "Crawling" and 0.456, this gives "Crawling 45.6%" with decimals
                // or "Crawling 46%" without, using the current culture's number format.
                string format = ShowDecimalValues ? "{1}{0:0.0%}" : "{1}{0:0%}";
                return string.Format(CultureInfo.CurrentCulture, format, currPercentage, prefix);
            } else {
                // Example: "Crawling 91 / 200 (45.6%)". The decimal form keeps up to two percent
                // digits, and the plain form keeps one.
                string format = ShowDecimalValues ? "{3}{0} / {1} ({2:0.##%})" : "{3}{0} / {1} ({2:0.#%})";
                return string.Format(CultureInfo.CurrentCulture, format, currValue, maximum, currPercentage, prefix);
            }
        }

        public void SetValue(int current) {
            // A value past the maximum raises the maximum to it, so SetValue(130) with a maximum
            // of 100 makes the maximum 130.
            if (GetMaximum() < current) SetMaximum(current);
            currValue = current;
            percentage = GetMaximum() > 0 ? (double)current / GetMaximum() : 0;
            view.SetValue(current);
        }

        public bool IsFormDisposed {
            get {
                return view.IsFormDisposed;
            }
        }
    }

    /// <summary>
    /// A plain bundle of crawl timing and count figures, with no logic of its own.
    /// </summary>
    public struct TimeDescriptor {
        public TimeSpan RealTime { get;set;}
        public TimeSpan CrawlDelay { get;set;}
        public TimeSpan SimulatedCrawlDelay { get; set; }
        public int FetchedPages { get; set; }
        public int TotalHttpRequests { get; set; }
        public int QueuedUrls { get; set; }
        public int MaxRequests { get; set; }
    }
}
