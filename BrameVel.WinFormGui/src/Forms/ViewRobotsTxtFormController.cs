/*
 * Lists the robots.txt files stored for a crawl session, one entry per host, and shows the
 * selected one in a highlighted text editor with its host, fetch date and status text. PrepareData
 * chooses a bot identifier from the session's user agent, or a default one, loads the stored list
 * through the application's database builder and sorts it by UriLeftPart. LoadUIOnDataReady clears
 * the editor and binds the list. The view then calls DataGrid_RowEnter when a row is entered and
 * the help methods when help is asked for on a field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls;

using BrameVel.WinFormGui;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Forms
{
    public class ViewRobotsTxtFormController : TabFormController, ICloseController
    {
        private IViewRobotsTxtFormView view;
        private CrawlingSession crawlSession;

        private List<BrameVel.Spider.IRobotsTxt> bots;
        private BotIdentifier botIdentifier;

        public ViewRobotsTxtFormController(IViewRobotsTxtFormView view)
            : base(view)
        {
            this.view = view;
            // The view keeps this controller so that row-enter and help requests can call back
            // into it.
            this.view.Controller = this;
        }

        public bool ShouldIBeActivated(Object parameter)
        {
            // Compares references, so only the exact session instance that opened this tab
            // matches.
            return crawlSession == parameter;
        }

        public override void SetStartingData(object data)
        {
            this.crawlSession = (CrawlingSession)data;
            base.SetStartingData(data);
        }

        public override void SetSpecializedLocalText()
        {
            var text = GetSpecializedLocalText(crawlSession);
            this.view.TabTitle = text;
            base.SetSpecializedLocalText();
        }

        public static string GetSpecializedLocalText(CrawlingSession crawlSession)
        {
            var sessionNameText = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);
            var mask = Strings.TitleViewRobotsTxtMask;
            var text = string.Format(System.Globalization.CultureInfo.CurrentCulture, mask, crawlSession.Domain, sessionNameText);
            return text;
        }

        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                // The user agent stored with the session decides which bot's rules apply; with no
                // user agent the IoC container supplies the default identifier.
                if (!string.IsNullOrEmpty(crawlSession.UserAgent))
                    this.botIdentifier = CrawlingSessionParameters.BotIdentifierFromUserAgent(crawlSession.UserAgent);
                else
                    this.botIdentifier = Spider.IocContainer.CreateBotIdentifier();

                var dbBuilder = ObjectModel.TheApp.Instance.TheDbBuilder;
                // The lambda reads the botIdentifier field, so it always uses the identifier
                // chosen just above.
                var list = RobotsTxtUtils.GetSessionRobotsTxtList(dbBuilder, crawlSession, () => RobotsTxtUtils.GetRobotsTxt(botIdentifier));
                list.Sort((x, y) => x.UriLeftPart.CompareTo(y.UriLeftPart));
                this.bots = list;

            }
            base.PrepareData();
        }

        protected override void LoadUIOnDataReady()
        {
            if (view == null || view.IsFormDisposed) return;
            // Cleared before binding so that text from an earlier selection is not left showing.
            this.view.TextEditorText = string.Empty;
            this.view.TextEditorSetHighlighting = "robots.txt";
            this.view.BindData(bots);

            base.LoadUIOnDataReady();
        }

        void dataGrid_Sorted(object sender, EventArgs e)
        {
            
        }

        public string GetDateTimeString(DateTime dateTime)
        {
            // Current-culture long date and long time, joined by one space.
            return dateTime.ToLongDateString() + " " + dateTime.ToLongTimeString();
        }

        public void DataGrid_RowEnter(int rowIndex)
        {
            var it = this.view.GetItemAt(rowIndex);
            // An entry with no stored text shows as an empty editor.
            var strContent = (it == null || it.OriginalText == null) ?
                string.Empty : it.OriginalText;
            this.view.TextEditorText = strContent;
            if (it == null) return;
            this.view.TextBoxAuthorityText = it.UriLeftPart;
            this.view.TextBoxFetchDateText = GetDateTimeString(it.FetchDate);
            this.view.TextBoxStatusCodeText = BrameVel.WinFormGui.Helpers.StatusCodeGuiHelper.GetStatusCodeTextEx(it.StatusCode);
        }

        #region ICloseController Members

        public void CloseForm()
        {
            // The view is nulled after the form is disposed so a late LoadUIOnDataReady returns
            // early; a second call fails because view is already null.
            view.CloseForm();
            view.DisposeForm();
            this.view = null;
            this.Dispose(true);
        }

        public void OnFormClosed()
        {
        }
        #endregion


        /// <summary>
        /// Each help method raises an application help event with a fixed key for one field of this
        /// form.
        /// </summary>
        internal void RaiseVSSHelpEvent_Authority()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("ViewStoredRobotsTxt_AuthorityName");
        }

        internal void RaiseVSSHelpEvent_FetchDate()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("ViewStoredRobotsTxt_FetchDate");
        }

        internal void RaiseVSSHelpEvent_StatusCode()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("ViewStoredRobotsTxt_StatusCode");
        }

        internal void RaiseVSSHelpEvent_Editor()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("ViewStoredRobotsTxt_textEditor");
        }
    }
}
