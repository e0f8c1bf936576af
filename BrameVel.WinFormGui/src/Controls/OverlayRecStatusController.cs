/*
 * Chooses the status text and whether the red dot is shown, then pushes both to the view and asks
 * it to repaint. While the status is NotStarted the dot blinks, but only as often as UpdateStatus
 * is called, because lastBlink is checked and advanced only there.
 */
using System;
using BrameVel.Spider;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    public interface IOverlayRecStatusView
    {
        OverlayRecStatusController Controller { get; }
        void SetStatusText(string text);
        void Refresh();
        bool ShowCircle { get; set; }
    }

    public class OverlayRecStatusController
    {
        private IOverlayRecStatusView view;
        /// <summary>
        /// Start of the current blink cycle.
        /// </summary>
        private DateTime lastBlink;
        private bool showCircle;
        private CrawlerStatusEnum recStatus;

        public OverlayRecStatusController(IOverlayRecStatusView view) {
            this.view = view;
            // NotStarted falls through to the crawling text in GetStatusText.
            string statusText = GetStatusText(CrawlerStatusEnum.NotStarted);
            this.view.SetStatusText(statusText);
            showCircle = true;
            lastBlink = DateTime.Now;
        }

        public void UpdateStatus(CrawlerStatusEnum recStatus) {
            this.recStatus = recStatus;
            string statusText = GetStatusText(this.recStatus);

            if (this.recStatus != CrawlerStatusEnum.NotStarted) {
                showCircle = true;
            }
            else {
                // Blink: the circle is hidden for the first 500 milliseconds of each 2 seconds cycle
                DateTime now = DateTime.Now;
                TimeSpan diff = now.Subtract(lastBlink);
                // Example with lastBlink at 0: a call at 300 ms hides the dot, a call at 1200 ms
                // shows it, and a call at 2100 ms hides it and starts a new cycle at 2100.
                bool inHiddenPart = (diff.TotalMilliseconds < (500));
                bool cycleOver = (diff.TotalMilliseconds > (2000));
                showCircle = !inHiddenPart && !cycleOver;
                if (cycleOver) {
                    lastBlink = now;
                }
            }

            view.SetStatusText(statusText);
            view.ShowCircle = showCircle;
            view.Refresh();
        }

        /// <summary>
        /// Paused, Stopped and Completed have their own text; every other value, NotStarted
        /// included, gets the crawling text.
        /// </summary>
        private static string GetStatusText(CrawlerStatusEnum recStatus) {
            switch (recStatus) {
                case CrawlerStatusEnum.Paused:
                    return Strings.OutputCrawlPaused;
                case CrawlerStatusEnum.Stopped:
                    return Strings.OutputCrawlStopped;
                case CrawlerStatusEnum.Completed:
                    return Strings.OutputCrawlCompleted;
            }
            return Strings.CrawlerStatusEnumCrawling;
        }
    }
}
