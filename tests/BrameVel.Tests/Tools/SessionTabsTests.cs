/*
 * The older session tabs as the program opens them: the form builds its controller, the tab helper
 * hands the controller the session, and the form shows what the controller loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Tests.BL;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using Xunit;

namespace BrameVel.Tests.Tools
{
    /// <summary>
    /// Being in the "DBBuilder" collection keeps xUnit from running these tests in parallel with
    /// the other classes of that collection, such as ToolPanesTests. The CrawledSite fixture is
    /// built once and shared by every test of the class.
    /// </summary>
    [Collection("DBBuilder")]
    public class SessionTabsTests : IClassFixture<CrawledSite>
    {
        private readonly CrawledSite site;

        /// <summary>
        /// xUnit makes a new instance for each fact, so this setup runs again before every test. It
        /// goes through UiThread.Run, so the container and the common helper are set up on the same
        /// thread that later makes the forms.
        /// </summary>
        public SessionTabsTests(CrawledSite site)
        {
            this.site = site;
            // as the program's start does, on its UI thread
            UiThread.Run(() =>
            {
                WinFormGui.IocContainer.Bootstrap();
                TheApp.Instance.CommonUIHelper = CommonUIHelper.Instance;
            });
        }

        [Fact]
        public void SessionView_LoadsTheStoredSessionIntoItsTree_AndReportsItsCounts()
        {
            UiThread.Run(() =>
            {
                // Stays null until the form raises CountsComputed, and OpenOnSession waits on
                // exactly that. The non-null value is then the sign that the asynchronous load has
                // ended.
                CrawlCountsEventArgs counts = null;
                using (var form = new ViewSessionForm())
                {
                    form.CountsComputed += (s, e) => counts = e;
                    // The cast holds only while this form's controller is a
                    // ViewSessionFormController; any other type throws InvalidCastException and
                    // fails the test.
                    var controller = (ViewSessionFormController)OpenOnSession(form, () => counts != null);

                    Assert.Same(site.Session, form.CrawlSession);
                    Assert.Equal(site.Pages.Count, counts.Items);
                    Assert.Equal(site.Session.FetchedUrls, counts.Pages);
                    Assert.Equal("/it", controller.GetPage(new Uri(site.Root, "/it")).Path);
                    form.Close();
                }
            });
        }

        [Fact]
        public void CrawlTab_CrawlsTheSiteIntoItsTree_AndListsThePagesWithIssues()
        {
            UiThread.Run(() =>
            {
                List<CrawledPage> issues = null;
                using (var form = new SiteFetcherDialog())
                {
                    // This form is not opened through OpenOnSession, because it starts a fresh
                    // crawl from parameters instead of loading the stored session.
                    var controller = (SiteFetcherDialogController)form.Controller;
                    var parameters = CrawlingSessionParameters.CreateGeneric(site.Root);
                    // Keeps the crawl to the fixture's own host, so FetchedUrls can be compared
                    // with the stored session below.
                    parameters.CrawlExternalLinks = false;
                    controller.SetStartingData(parameters);
                    // Subscribed before Show so that an early IssuesFound cannot be missed.
                    form.IssuesFound += (s, e) => issues = e.Pages;

                    form.Show();
                    // Both conditions are needed: CanClose alone may turn true before the issue
                    // list has been raised.
                    UiThread.WaitUntil(() => form.CanClose && issues != null);

                    Assert.Equal(site.Session.FetchedUrls, form.CrawlSession.FetchedUrls);
                    Assert.Equal("/it", controller.GetPage(new Uri(site.Root, "/it")).Path);
                    Assert.Contains(issues, p => p.Path == "/missing");
                    Assert.DoesNotContain(issues, p => p.Path == "/it");
                    form.Close();
                }
                // the new session is stored before the fixture's project goes
                UiThread.WaitUntil(() => DBBuilder.UnsavedItems == 0);
            });
        }

        [Fact]
        public void PerformanceTab_FillsOneReportPerTab_AndCountsTheCheckedPages()
        {
            UiThread.Run(() =>
            {
                CrawlCountsEventArgs counts = null;
                using (var form = new PerfSuggestionsForm())
                {
                    form.CountsComputed += (s, e) => counts = e;
                    var controller = (PerfSuggestionsFormController)OpenOnSession(form, () => counts != null);

                    // Distinct counts tab captions, so two reports sharing one caption would lower
                    // the count below 15.
                    Assert.Equal(15, controller.Reports.Select(r => r.TabPage.Text).Distinct().Count());
                    Assert.Equal(site.Pages.Count, counts.Items);
                    form.Close();
                }
            });
        }

        /// <summary>
        /// Hands the session to the form's controller and shows the form, as TabsHelper does, then
        /// runs the message loop until the load is done.
        /// </summary>
        private TabFormController OpenOnSession(Form form, Func<bool> loaded)
        {
            // The controller is reached through IView, which all three forms are cast to, and then
            // taken as the common TabFormController base.
            var controller = (TabFormController)((IView)form).Controller;
            controller.SetStartingData(site.Session);
            // Set after SetStartingData and before Show, so the load triggered by showing runs
            // asynchronously; the message pump in WaitUntil below is what lets it finish.
            controller.DataLoadsAsynchronically = true;
            form.Show();
            // Called here on the UI thread, WaitUntil checks the condition directly and calls
            // Application.DoEvents between checks. The form's events are thus handled while
            // waiting, up to the default 180 seconds.
            UiThread.WaitUntil(loaded);
            return controller;
        }
    }
}
