/*
 * Turns clicks on the summary's tabs, charts and mean or median fields into help events. Each key
 * is HelpPrefix followed by a fixed suffix naming the area clicked. The controller stores its view
 * but never calls it; all output goes through TheApp.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls
{
    public class SessionVisualSummaryController
    {
        #region Private fields
        ISessionVisualSummaryView view;
        #endregion

        #region Constructors
        public SessionVisualSummaryController(ISessionVisualSummaryView view)
        {
            this.view = view;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// The view sets this through its own HelpPrefix property, so one value serves every key
        /// built here.
        /// </summary>
        public string HelpPrefix { get; set; }
        #endregion

        #region Public methods
        internal void TabStatusCodes_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent(HelpPrefix + "_StatusCodes");
        }
        internal void TabCrawlDepth_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent(HelpPrefix + "_LinkDepth");
        }
        internal void TabDownloadTime_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent(HelpPrefix + "_DownloadTime");
        }
        internal void TabCrawlOptions_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent(HelpPrefix + "_CrawlOptions");
        }

        internal void TabControl_Click(int selectedIndex)
        {
            // Indices 0 to 3 follow the tab order in the designer: status codes, depth, time,
            // options. Any other index raises nothing, so reordering the tabs means changing these
            // cases too.
            switch (selectedIndex)
            {
                case 0: TabStatusCodes_Click(); break;
                case 1: TabCrawlDepth_Click(); break;
                case 2: TabDownloadTime_Click(); break;
                case 3: TabCrawlOptions_Click(); break;
            }
        }
        internal void MeanDepth_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent(HelpPrefix + "_LinkDepth_Mean");
        }
        internal void MedianDepth_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent(HelpPrefix + "_LinkDepth_Median");
        }
        internal void MeanTime_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent(HelpPrefix + "_DownloadTime_Mean");
        }
        internal void MedianTime_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent(HelpPrefix + "_DownloadTime_Median");
        }
        #endregion
    }
}
