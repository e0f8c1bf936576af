/*
 * Shows the robots.txt records gathered for one crawling session in a tab. SetStartingData stores
 * the session. PrepareData builds a bot identifier from the session's user agent and loads the
 * session's robots.txt list sorted by UriLeftPart. LoadUIOnDataReady clears the editor and binds
 * that list to the view. DataGrid_RowEnter copies the chosen item's text, authority, fetch date
 * and status code into the view, and CloseForm closes and disposes the view before disposing the
 * controller.
 */
namespace BrameVel.WinFormGui.Forms
{
    using Gui = BrameVel.WinFormGui;
    using BL = BrameVel.Spider;
    using BrameVel.Spider.DB.Entities;
    using BrameVel.Spider.DB;
    using BrameVel.WinFormGui.Helpers;
    using System;
    using BrameVel.WinFormGui.ObjectModel;
    using System.Collections.Generic;

    public class ViewRobotsTxtFormController :
        TabFormController,
        Gui.GuiInterfaces.ICloseController
    {
        // view
        private IViewRobotsTxtFormView view;
        // data
        private CrawlingSession crawlSession;
        /// <summary>
        /// Filled only in PrepareData and left null when no session was set.
        /// </summary>
        private List<BL.IRobotsTxt> bots;
        private BL.BotIdentifier botIdentifier;

        public ViewRobotsTxtFormController(IViewRobotsTxtFormView view)
            : base(view)
        {
            this.view = view;
            // Registers this controller with the view so the view can call back, for example into
            // DataGrid_RowEnter.
            this.view.Controller = this;

        }

        public bool ShouldIBeActivated(object parameter)
        {
            // Matches by reference, so a different CrawlingSession instance holding the same data
            // does not activate this tab.
            return object.ReferenceEquals(crawlSession, parameter);
        }

        public override void SetStartingData(object data)
        {
            // A non-null object that is not a CrawlingSession throws InvalidCastException here.
            this.crawlSession = (CrawlingSession)data;

            base.SetStartingData(data);
        }

        public override void SetSpecializedLocalText()
        {
            var localText = GetSpecializedLocalText(crawlSession);
            view.TabTitle = localText;

            base.SetSpecializedLocalText();
        }

        public static string GetSpecializedLocalText(CrawlingSession crawlSession)
        {
            var sessionNameForUi = Gui.ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);
            var format = Gui.Resources.Strings.TitleViewRobotsTxtMask;
            // The domain is format argument 0 and the UI session name is argument 1.
            var localText = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                format, crawlSession.Domain, sessionNameForUi);
            return localText;
        }
        // Read data to lists.
        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                // base user agent, not subdomain user agent
                if (!string.IsNullOrEmpty(crawlSession.UserAgent))
                {
                    // An empty or null user agent falls back to the identifier created by
                    // IocContainer.
                    botIdentifier = BL.CrawlingSessionParameters.BotIdentifierFromUserAgent(crawlSession.UserAgent);
                }
                else
                {
                    // base
                    botIdentifier = BL.IocContainer.CreateBotIdentifier();
                }

                // Gather DB data
                DBBuilder db = TheApp.Instance.TheDbBuilder;

                // The lambda captures botIdentifier, so that field must be assigned above before
                // the list is built.
                bots = BL.RobotsTxtUtils.GetSessionRobotsTxtList(db, crawlSession,
                    () => BL.RobotsTxtUtils.GetRobotsTxt(botIdentifier));
                bots.Sort((x, y) =>
                {
                    return x.UriLeftPart.CompareTo(y.UriLeftPart);
                });
            }

            base.PrepareData();
        }

        protected override void LoadUIOnDataReady()
        {
            // CloseForm sets view to null, so a data-ready call after closing does nothing.
            if (view == null || view.IsFormDisposed) return;


            view.TextEditorText = string.Empty;
            // Selects the editor's robots.txt syntax highlighting.
            view.TextEditorSetHighlighting = "robots.txt";

            view.BindData(bots);
        
            base.LoadUIOnDataReady();
        }

        private void dataGrid_Sorted(object sender, EventArgs e)
        {
            
        }

        public string GetDateTimeString(DateTime dateTime)
        {
            // Long date and long time in the current culture, joined by one space.
            return dateTime.ToLongDateString() + " " + dateTime.ToLongTimeString();
        }
        public void DataGrid_RowEnter(int rowIndex)
        {
            var item = view.GetItemAt(rowIndex);

            // A missing item or a null OriginalText both show an empty editor.
            var text = (item == null || item.OriginalText == null) ? string.Empty : item.OriginalText;
            view.TextEditorText = text;
            // With no item, all three boxes are blanked and the method stops before reading any
            // item fields.
            if (item == null)
            {
                view.TextBoxAuthorityText = string.Empty;
                view.TextBoxFetchDateText = string.Empty;
                view.TextBoxStatusCodeText = string.Empty;
                return;
            }
            view.TextBoxAuthorityText = item.UriLeftPart;
            view.TextBoxFetchDateText = this.GetDateTimeString(item.FetchDate);
            view.TextBoxStatusCodeText = StatusCodeGuiHelper.GetStatusCodeTextEx(item.StatusCode);
            
        }

        #region ICloseController
        // Before closing the window, we should first unsubscribe from the data events
        // to make GC work as soon as possible. Otherwise, GC may work too late, and we have
        // a problem with updating the disposed objects.
        public void CloseForm()
        {
            // The form is closed before it is disposed.
            view.CloseForm();
            view.DisposeForm();

            // Clearing the reference makes later LoadUIOnDataReady calls return early.
            view = null;

            // dispose obtained data which release inner WinForm objects
            Dispose(true);
        }
        #endregion

        public void OnFormClosed()
        {
            // nothing to do
        }
    }
}
