/*
 * Shows and saves the simulated crawl delay, held as a millisecond track bar value, together with
 * two text readouts derived from it. OnLoad sets the lower bound, loads the stored delay and fills
 * the texts. IsDirty and UpdateState do nothing until OnLoad has run.
 */
using System.Globalization;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class InterractiveCrawlViewFormController
    {
        IInterractiveCrawlViewFormView view;
        bool loaded = false;

        public InterractiveCrawlViewFormController(IInterractiveCrawlViewFormView view)
        {
            this.view = view;
        }

        public void OnLoad()
        {
            view.TrackBarMinimum = 500; //0.5 sec, 120/min

            view.TrackBarValue = TheApp.Instance.AppState.SimulatedGCrawlDelayInMS;
            UpdateTxtValues();
            loaded = true;
        }

        public void UpdateTxtValues()
        {
            // Example: a value of 2000 ms gives 2 seconds, and 60 / 2 gives 30 requests per
            // minute. Both texts use the current culture's number format.
            double m_sec = view.TrackBarValue / 1000.0; //ms -> sec
            view.TextBoxValueText = string.Format(CultureInfo.CurrentCulture, Resources.Strings.InteractiveCrawlParamsCrawlDelayMask, m_sec);

            double reqs_minute = 60.0 / m_sec;
            view.TextBoxTextualValueText = string.Format(CultureInfo.CurrentCulture, Resources.Strings.InteractiveCrawlParamsReqsPerMinuteMask, reqs_minute);
        }

        /// <summary>
        /// Dirty means the track bar differs from the stored delay, so moving it away and back
        /// counts as unchanged.
        /// </summary>
        public bool IsDirty
        {
            get 
            { 
                if (!loaded) return false;

                return view.TrackBarValue != TheApp.Instance.AppState.SimulatedGCrawlDelayInMS;
            }
        }

        /// <summary>
        /// Before OnLoad the track bar holds no loaded value, so nothing is written.
        /// </summary>
        public void UpdateState(AppState appState)
        {
            if (!loaded) return;

            appState.SimulatedGCrawlDelayInMS = view.TrackBarValue;
        }

        public void Set2Default()
        {
            view.TrackBarValue = 333333;
        }
    }
}
