/*
 * A crawl run from Crawl › New crawl session and driven by the crawl tab's Pause, Resume and Stop
 * buttons, on a slow loopback site whose pages wait until the test lets them go, so that nothing
 * rests on timings: a paused crawl asks for no page until resumed, and a stopped one is stored with
 * the pages it fetched. File › Exit (its command) waits for the items not yet written before the program ends.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Tests.BL;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.ObjectModel;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class CrawlControlTests
    {
        // in the program's domain: the pages the slow site was asked for, and the answers it may give
        private static int asked;
        private static SemaphoreSlim permits;

        [Fact]
        public void PauseResumeStop_APausedCrawlAsksForNoPage_AndTheStoppedCrawlIsStoredWithItsPages()
        {
            using (var program = new ProgramHost())
                program.Run(PauseResumeStop);
        }

        [Fact]
        public void Exit_WaitsForTheItemsNotYetWritten_ThenTheProgramEnds()
        {
            using (var program = new ProgramHost())
            {
                program.Run(ExitWhileWriting);
                Assert.True(program.Exit());
            }
        }

        private static void PauseResumeStop()
        {
            using (var site = SlowSite())
            {
                try
                {
                    var tab = StartCrawl(site.Root);
                    var session = tab.CrawlSession;
                    var pause = InApp.Control<Button>(tab, "btnPause");
                    var resume = InApp.Control<Button>(tab, "btnResume");
                    var stop = InApp.Control<Button>(tab, "btnStop");
                    Func<int> fetched = () => { lock (session.CrawledPages) return session.CrawledPages.Count(p => p.Path.StartsWith("/p")); };

                    // both crawl threads wait for a page; the pause lets them end it and take no other
                    InApp.WaitUntil(() => asked == 2, false);
                    InApp.Post(pause.PerformClick);
                    InApp.WaitUntil(() => resume.Enabled && !pause.Enabled);
                    Assert.Equal(CrawlerStatusEnum.Paused, tab.Crawler.CrawlerStatus);
                    permits.Release(2);
                    InApp.WaitUntil(() => fetched() == 2, false);
                    Assert.Equal(2, asked);

                    InApp.Post(resume.PerformClick);
                    InApp.WaitUntil(() => asked == 4, false);
                    Assert.True(InApp.Ui(() => pause.Enabled && stop.Enabled && !resume.Enabled));

                    // stopped while two pages wait: those end, no other is asked for, and the session is stored
                    InApp.Post(stop.PerformClick);
                    permits.Release(1000);
                    InApp.WaitUntil(() => tab.CanClose && DBBuilder.UnsavedItems == 0);
                    Assert.Equal(4, asked);
                    Assert.False(InApp.Ui(() => pause.Enabled || resume.Enabled || stop.Enabled));
                    var stored = new DBBuilder().GetAllCrawlingSessions().Single(s => s.Id == session.Id);
                    Assert.Equal(CompletionReason.StoppedByUser, stored.CompletionReason);
                    var pages = new DBBuilder().GetCrawledPages(stored);
                    Assert.Equal(session.CrawledPages.Count, pages.Count);
                    Assert.True(pages.Count(p => p.Path.StartsWith("/p")) >= 2);
                }
                finally
                {
                    permits.Release(1000);
                }
            }
        }

        private static void ExitWhileWriting(Uri root)
        {
            var hold = new ManualResetEventSlim();
            try
            {
                // the writer is held on an item of its own (a name update that matches no
                // session), so the crawl's session waits behind it
                var held = new DBBuilder.StorableItem(new CrawlingSession { SessionName = "held" }, DBBuilder.StorableItem.StoreOp.UpdateFreeParams);
                held.Stored += (s, e) => hold.Wait(TimeSpan.FromMinutes(5));
                TheApp.Instance.TheDbBuilder.StoreItem(held);
                var tab = StartCrawl(root);
                InApp.WaitUntil(() => tab.CanClose);
                var session = tab.CrawlSession;
                Assert.Null(Splash.Instance);

                // the window stays, the splash telling of the saving, until the items are written
                InApp.Command(CommandType.ProgramExit);
                InApp.WaitUntil(() => Splash.Instance != null, false, 60);
                Assert.False(InApp.Window.IsDisposed);
                Assert.NotEqual(0, DBBuilder.UnsavedItems);
                hold.Set();
                InApp.WaitUntil(() => InApp.Window.IsDisposed, false);
                Assert.Equal(0, DBBuilder.UnsavedItems);
                Assert.Equal(session.CrawledPages.Count, new DBBuilder().GetCrawledPages(session).Count);
            }
            finally
            {
                hold.Set();
            }
        }

        /// <summary>Crawl › New crawl session of the address; the crawl tab.</summary>
        private static SiteFetcherDialog StartCrawl(Uri root)
        {
            InApp.Command(CommandType.NewCrawl);
            var dialog = InApp.Form<NewCrawlForm>();
            InApp.Ui(() => dialog.Controls.Find("cmbAddress", true)[0].Text = root.ToString());
            InApp.Post(() => ((Button)dialog.Controls.Find("btnFetch", true)[0]).PerformClick());
            return InApp.Form<SiteFetcherDialog>(f => f.CrawlSession != null);
        }

        /// <summary>A home page linking 30 pages; each page waits for a permit before it is answered.</summary>
        private static TestSite SlowSite()
        {
            asked = 0;
            permits = new SemaphoreSlim(0);
            return new TestSite(context =>
            {
                string path = context.Request.Url.AbsolutePath;
                var body = new StringBuilder("<html><head><title>" + path + "</title></head><body>");
                if (path == "/")
                {
                    for (int i = 1; i <= 30; i++)
                        body.Append("<a href=\"/p" + i + "\">p" + i + "</a> ");
                }
                else if (path.StartsWith("/p"))
                {
                    Interlocked.Increment(ref asked);
                    permits.Wait(TimeSpan.FromMinutes(5));
                }
                else
                    context.Response.StatusCode = 404;
                byte[] bytes = Encoding.UTF8.GetBytes(body + "</body></html>");
                context.Response.ContentType = "text/html";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            });
        }
    }
}
