/*
 * The tool panes of the session tabs, through the program's own commands: a new crawl of a small
 * site with an ASP.NET view state opens the crawl tab, whose DockedToolsForm creates every pane the
 * crawl feeds, and ends with the pages in its tree; the view state pane of the session view shows
 * the decoded tree of the selected page and takes a click beside a row's cells, the CSS/JS pane its
 * scripts and styles with robots.txt's verdict, the links pane shows its links' count in a box
 * wide enough for it, its Show in code
 * the page in the HTML pane with the link's tag highlighted, its Show in dom the page's tree with
 * the link's node selected, and its Show blocking robots.txt robots.txt with the blocking line
 * highlighted, each the first in its tab; the validation pane lists a page's HTML errors and the
 * summary; the headings pane shows the selected page's headings count and address in boxes on its
 * strip that hold them, and the HTML pane a longer address whole; a screenshot taken from an
 * address ends in a stored screenshot or a shown failure. The site is served in the program's
 * domain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrameVel.BL.Descriptors;
using BrameVel.Spider.DB.Entities;
using BrameVel.Tests.BL;
using BrameVel.WinFormGui;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Tools;
using Xunit;

namespace BrameVel.Tests.Jobs
{
    public class PanesTests : IClassFixture<ProgramHost>
    {
        private readonly ProgramHost program;

        public PanesTests(ProgramHost program)
        {
            this.program = program;
        }

        // a view state as ASP.NET writes it: Pair(Pair("1234567890", Pair(null, [3, Pair(null, [1, ...
        // Pair(Pair([IndexedString "Text", "Hello"], null), null)])])), null)
        private const string ViewState = "/wEPDwUKMTIzNDU2Nzg5MA9kFgICAw9kFgICAQ8PFgIeBFRleHQFBUhlbGxvZGRk";

        private static Uri site;

        /// <summary>The site, served in the program's domain from the first call on.</summary>
        private static Uri Site()
        {
            if (site != null)
                return site;
            return site = new TestSite(context =>
            {
                string path = context.Request.Url.AbsolutePath, body;
                if (path == "/robots.txt")
                    body = "User-agent: *\nDisallow: /private\n";
                else if (path == "/")
                    body = "<html><head><title>Views</title><link rel=\"stylesheet\" href=\"/s.css\"><script src=\"/private/p.js\"></script></head><body><form><input type=\"hidden\" name=\"__VIEWSTATE\" id=\"__VIEWSTATE\" value=\"" + ViewState + "\"></form>" +
                           "<h1>Views</h1><a href=\"/a\">a</a> <a href=\"/private\">p</a><h2>One</h2><h2>Two</h2></body></html>";
                else if (path == "/a")
                    body = "<html><head><title>A</title></head><body><h1>A</h1><p>an end tag with no start</b></p><a href=\"/\">home</a></body></html>";
                else
                {
                    context.Response.StatusCode = 404;
                    body = "";
                }
                context.Response.ContentType = path == "/robots.txt" ? "text/plain" : "text/html";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }).Root;
        }

        /// <summary>Crawls the site from Crawl › New crawl session and waits for the crawl's end.</summary>
        internal static SiteFetcherDialog Crawl(Uri root)
        {
            InApp.Command(CommandType.NewCrawl);
            var form = InApp.Form<NewCrawlForm>();
            var address = InApp.Control<ComboBox>(form, "cmbAddress");
            var fetch = InApp.Control<Button>(form, "btnFetch");
            InApp.Ui(() => address.Text = root.ToString());
            var before = InApp.Ui(() => Application.OpenForms.OfType<SiteFetcherDialog>().ToArray());
            InApp.Post(fetch.PerformClick);
            var crawl = InApp.Form<SiteFetcherDialog>(f => !before.Contains(f));
            InApp.WaitUntil(() => ((SiteFetcherDialogController)crawl.Controller).CanClose);
            return crawl;
        }

        /// <summary>The DockedToolsForm that hosts the tab.</summary>
        internal static DockedToolsForm Host(Form tab)
        {
            return InApp.Ui(() => Application.OpenForms.OfType<DockedToolsForm>().Single(f => InApp.Field(f, "dockContent") == tab));
        }

        /// <summary>The tab's pane of that type, created with the tab whether it shows or not.</summary>
        internal static T Pane<T>(Form tab) where T : ToolWindow
        {
            DockedToolsForm host = Host(tab);
            return InApp.Ui(() => Application.OpenForms.OfType<T>().Single(w => w.TabToolsOrchestrator == host));
        }

        /// <summary>The pages in the tab's site tree.</summary>
        internal static List<CrawledPage> TreePages(Control tab)
        {
            var tree = InApp.Control<Control>(tab, "treeViewAdv");
            return InApp.Ui(() => ((IEnumerable)tree.GetType().GetProperty("AllNodes").GetValue(tree)).Cast<object>()
                .Select(n => n.GetType().GetProperty("Tag").GetValue(n))
                .Select(t => t == null ? null : (CrawledPage)t.GetType().GetProperty("Page").GetValue(t))
                .Where(p => p != null).ToList());
        }

        /// <summary>Selects the page's node in the tab's site tree, as a click on it does.</summary>
        internal static CrawledPage SelectPage(Control tab, string path)
        {
            var tree = InApp.Control<Control>(tab, "treeViewAdv");
            // the tree is filled from the stored session after the tab shows
            InApp.WaitUntil(() => TreePages(tab).Any(p => p.Path == path), false);
            return InApp.Ui(() =>
            {
                object node = ((IEnumerable)tree.GetType().GetProperty("AllNodes").GetValue(tree)).Cast<object>().First(n =>
                {
                    object tag = n.GetType().GetProperty("Tag").GetValue(n);
                    var page = tag == null ? null : (CrawledPage)tag.GetType().GetProperty("Page").GetValue(tag);
                    return page != null && page.Path == path;
                });
                tree.GetType().GetProperty("SelectedNode").SetValue(tree, node);
                object selected = node.GetType().GetProperty("Tag").GetValue(node);
                return (CrawledPage)selected.GetType().GetProperty("Page").GetValue(selected);
            });
        }

        private static SiteFetcherDialog crawled;

        private static void Crawled()
        {
            if (crawled == null)
                crawled = Crawl(Site());
        }

        [Fact]
        public void CrawlTab_CreatesThePanesItsCrawlFeeds_AndEndsWithThePagesInTheTree()
        {
            program.Run(() =>
            {
                Crawled();

                Assert.Equal(new[] { "/", "/a", "/private", "/robots.txt" }, TreePages(crawled).Select(p => p.Path).OrderBy(p => p, StringComparer.Ordinal));
                DockedToolsForm host = Host(crawled);
                var panes = InApp.Ui(() => Application.OpenForms.OfType<ToolWindow>().Where(w => w.TabToolsOrchestrator == host).Select(w => w.GetType().Name).OrderBy(n => n).ToList());
                Assert.Equal(new[] { "CrawlProgressWindow", "CrawlSessionWindow", "DomWindow", "FindResultWindow", "HeadingsWindow", "HtmlWindow", "HttpIssuesWindow",
                    "NonCrawledWindow", "OutputWindow", "PageCssJsWindow", "PageImgsWindow", "PageLinksWindow", "PropertyWindow", "ScreenshotWindow",
                    "SingleSerpPreviewWindow", "ValidationWindow", "ViewStateWindow" }, panes);
            });
        }

        [Fact]
        public void ViewStatePane_ShowsTheDecodedTreeOfTheSelectedPage()
        {
            program.Run(() =>
            {
                Crawled();
                InApp.Command(CommandType.ViewSession);
                var view = InApp.Form<ViewSessionForm>();
                var pane = Pane<ViewStateWindow>(view);
                // a click on the pane's tab makes it the current one and loads it
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                SelectPage(view, "/");

                var size = InApp.Control<TextBox>(pane, "txtSizeBytes");
                var tree = InApp.Control<Control>(pane, "treeViewAdv");
                InApp.WaitUntil(() => size.Text == "~" + ViewState.Length);
                var values = InApp.Ui(() => ((IEnumerable)tree.GetType().GetProperty("AllNodes").GetValue(tree)).Cast<object>()
                    .Select(n => n.GetType().GetProperty("Tag").GetValue(n))
                    .Select(t => (string)t.GetType().GetProperty("DisplayValue").GetValue(t)).ToList());
                Assert.Contains("1234567890", values);
                Assert.Contains("Text", values);
                Assert.Contains("Hello", values);
            });
        }

        [Fact]
        public void ViewStatePane_AClickOnARowBesideItsCells_RaisesNoError()
        {
            program.Run(() =>
            {
                Crawled();
                InApp.Command(CommandType.ViewSession);
                var view = InApp.Form<ViewSessionForm>();
                var pane = Pane<ViewStateWindow>(view);
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                SelectPage(view, "/");
                var size = InApp.Control<TextBox>(pane, "txtSizeBytes");
                var tree = InApp.Control<Control>(pane, "treeViewAdv");
                InApp.WaitUntil(() => size.Text == "~" + ViewState.Length);

                // the first row's expander, left of the row's cells
                InApp.Ui(() => typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 25, 0) }));
            });
        }

        [Fact]
        public void CssJsPane_ListsTheSelectedPagesScriptsAndStyles_AndWhichOnesRobotsTxtBlocks()
        {
            program.Run(() =>
            {
                Crawled();
                InApp.Command(CommandType.ViewSession);
                var view = InApp.Form<ViewSessionForm>();
                var pane = Pane<PageCssJsWindow>(view);
                SelectPage(view, "/");
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));

                var scripts = InApp.Control<DataGridView>(pane, "gridScripts");
                var styles = InApp.Control<DataGridView>(pane, "gridStyles");
                InApp.WaitUntil(() => scripts.Rows.Count == 1 && styles.Rows.Count == 1);
                var controller = (PageCssJsWindowController)InApp.Field(Host(view), "pageAssetsWindowController");
                var script = InApp.Ui(() => (ScriptDescriptor)scripts.Rows[0].DataBoundItem);
                var style = InApp.Ui(() => (CssBlockDescriptor)styles.Rows[0].DataBoundItem);
                Assert.Equal("/private/p.js", script.Src);
                Assert.Equal("/private", controller.GetBlockingPathDirectiveItem(script).BlockingDirective.PathDirective);
                Assert.True(controller.GetBlockingPathDirectiveItem(style).Allowed);
            });
        }

        /// <summary>
        /// A new session view of the crawl with "/" selected and its links pane entered (as a click on
        /// its tab does), once the pane lists the page's two links.
        /// </summary>
        private static ViewSessionForm HomeLinks(out PageLinksWindow links)
        {
            Crawled();
            InApp.Command(CommandType.ViewSession);
            var view = InApp.Form<ViewSessionForm>();
            var pane = links = Pane<PageLinksWindow>(view);
            SelectPage(view, "/");
            InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
            var grid = InApp.Control<DataGridView>(links, "dataGrid");
            InApp.WaitUntil(() => grid.Rows.Count == 2);
            return view;
        }

        [Fact]
        public void LinksPaneShowInCode_HighlightsTheLinksTagInTheHtmlPane()
        {
            program.Run(() =>
            {
                PageLinksWindow links;
                var view = HomeLinks(out links);
                var grid = InApp.Control<DataGridView>(links, "dataGrid");
                var editor = InApp.Control<ICSharpCode.TextEditor.TextEditorControl>(Pane<BrameVel.WinFormGui.Tools.HtmlWindow>(view), "textEditor");
                // the links found box is wide enough on screen for the count it holds
                var found = (ToolStripTextBox)InApp.Field(links, "tsTxtLinksFound");
                InApp.WaitUntil(() => found.Text == "2");
                Assert.True(InApp.Ui(() => found.TextBox.Width >= TextRenderer.MeasureText(found.Text, found.Font).Width));

                // the link's menu: Show in code, the first in the tab, shows the page in the HTML pane
                // and selects the link's opening "<a" there
                InApp.Ui(() => grid.CurrentCell = grid.Rows[0].Cells[1]);
                InApp.Post(((ToolStripMenuItem)InApp.Field(links, "miShowInCode")).PerformClick);
                var selection = InApp.Ui(() => editor.ActiveTextAreaControl.TextArea.SelectionManager);
                var selected = selection.GetType().GetProperty("SelectedText", BindingFlags.Instance | BindingFlags.NonPublic);
                InApp.WaitUntil(() => (string)selected.GetValue(selection) != "", true, 60);
                Assert.Equal("<a", InApp.Ui(() => (string)selected.GetValue(selection)));
                Assert.Contains("<h1>Views</h1>", InApp.Ui(() => editor.Text));
            });
        }

        [Fact]
        public void LinksPaneShowInDom_SelectsTheLinksNodeInTheDomPane()
        {
            program.Run(() =>
            {
                PageLinksWindow links;
                var view = HomeLinks(out links);
                var grid = InApp.Control<DataGridView>(links, "dataGrid");
                var tree = InApp.Control<TreeView>(Pane<DomWindow>(view), "domTree");

                // Show in dom, the first in the tab, shows the page's tree with the link's node selected
                InApp.Ui(() => grid.CurrentCell = grid.Rows[0].Cells[1]);
                InApp.Post(((ToolStripMenuItem)InApp.Field(links, "miShowInDom")).PerformClick);
                InApp.WaitUntil(() => tree.SelectedNode != null, true, 60);
                Assert.StartsWith("<a href=\"/a\"", InApp.Ui(() => tree.SelectedNode.Text));
            });
        }

        [Fact]
        public void LinksPaneShowBlockingRobotsTxt_HighlightsTheDirectiveInTheHtmlPane()
        {
            program.Run(() =>
            {
                PageLinksWindow links;
                var view = HomeLinks(out links);
                var grid = InApp.Control<DataGridView>(links, "dataGrid");
                var editor = InApp.Control<ICSharpCode.TextEditor.TextEditorControl>(Pane<BrameVel.WinFormGui.Tools.HtmlWindow>(view), "textEditor");

                // the blocked link's Show blocking robots.txt, the first in the tab, shows robots.txt in
                // the HTML pane with the blocking line selected
                InApp.Ui(() => grid.CurrentCell = grid.Rows[1].Cells[1]);
                InApp.Post(((ToolStripMenuItem)InApp.Field(links, "miShowBlockingRobotsTxt")).PerformClick);
                var selection = InApp.Ui(() => editor.ActiveTextAreaControl.TextArea.SelectionManager);
                var selected = selection.GetType().GetProperty("SelectedText", BindingFlags.Instance | BindingFlags.NonPublic);
                InApp.WaitUntil(() => (string)selected.GetValue(selection) != "", true, 60);
                Assert.StartsWith("Disallow: /private", InApp.Ui(() => (string)selected.GetValue(selection)));
            });
        }

        [Fact]
        public void ValidationPane_ListsThePagesHtmlErrorsAndTheSummary()
        {
            program.Run(() =>
            {
                Crawled();
                InApp.Command(CommandType.ViewSession);
                var view = InApp.Form<ViewSessionForm>();
                var pane = Pane<ValidationWindow>(view);
                var rows = InApp.Control<DataGridView>(pane, "dataGrid");
                SelectPage(view, "/a");
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                InApp.WaitUntil(() => rows.Rows.Count == 2);

                // each row's message as the grid shows it: the stray end tag, then the summary
                var messages = InApp.Ui(() => rows.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["colMessage"].FormattedValue).ToList());
                var items = InApp.Ui(() => rows.Rows.Cast<DataGridViewRow>().Select(r => (BrameVel.BL.ValidationDescriptor)r.DataBoundItem).ToList());
                Assert.Equal(items.Select(i => i.Message), messages);
                Assert.Contains("</b>", messages[0]);
                Assert.Equal(BrameVel.BL.ValidationDescriptor.SeverityType.Error, items[0].Severity);
                Assert.Equal(BrameVel.BL.ValidationDescriptor.SeverityType.Info, items[1].Severity);
            });
        }

        [Fact]
        public void ScreenshotFromAnAddress_EndsInAStoredScreenshotOrAShownFailure()
        {
            program.Run(() =>
            {
                Uri root = Site();
                InApp.Command(CommandType.ScreenshotFromUrl);
                var ask = InApp.Form<InsertUrlDialog>();
                var address = InApp.Ui(() => ask.Controls.OfType<TextBox>().Single());
                InApp.Ui(() => address.Text = root.ToString());
                InApp.Ui(() => ask.AcceptButton.PerformClick());

                var taker = InApp.Form<ShotTakerDialog>();
                var stop = InApp.Control<Button>(taker, "btnStop");
                var save = InApp.Control<Button>(taker, "btnSaveMiniature");
                // a page still loading is stopped as a user does; Mono's browser never loads one
                InApp.Ui(() => { if (stop.Enabled) stop.PerformClick(); });
                InApp.WaitUntil(() => save.Enabled);
                InApp.Post(save.PerformClick);

                InApp.WaitUntil(() => taker.IsDisposed || !taker.Visible
                                      || Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"));
                var failure = InApp.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm"));
                if (failure != null)
                {
                    Assert.Contains("screenshot", (string)InApp.Field(failure, "msgbox_text"));
                    InApp.Ui(failure.Close);
                    InApp.WaitUntil(() => taker.IsDisposed || !taker.Visible);
                }
                else
                    Assert.NotNull(TheApp.Instance.TheDbBuilder.FetchScreenshot(root));
            });
        }

        /// <summary>The tool strip box shows its whole value: on the strip, as wide as its text, within its item.</summary>
        private static bool Shows(ToolStripTextBox box, string text)
        {
            return InApp.Ui(() => box.Text == text && !box.IsOnOverflow && box.TextBox.Left >= box.Bounds.Left && box.TextBox.Right <= box.Bounds.Right
                                  && box.TextBox.Width >= TextRenderer.MeasureText(text, box.Font).Width);
        }

        [Fact]
        public void HeadingsPane_ShowsTheCountAndTheAddress_AndTheHtmlPaneItsWholeAddress()
        {
            program.Run(() =>
            {
                Crawled();
                InApp.Command(CommandType.ViewSession);
                var view = InApp.Form<ViewSessionForm>();
                var pane = Pane<HeadingsWindow>(view);
                var html = Pane<BrameVel.WinFormGui.Tools.HtmlWindow>(view);
                var count = (ToolStripTextBox)InApp.Field(pane, "tsTextBoxHeadingsFound");
                var address = (ToolStripTextBox)InApp.Field(pane, "tsTxtPageUrl");
                var url = (ToolStripTextBox)InApp.Field(html, "tsTxtUrl");
                string home = new Uri(Site(), "/").ToString(), robots = new Uri(Site(), "/robots.txt").ToString();
                SelectPage(view, "/");
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { EventArgs.Empty }));
                InApp.WaitUntil(() => count.Text == "3" && address.Text == home);
                Assert.True(Shows(count, "3"));
                Assert.True(Shows(address, home));

                // the HTML pane of robots.txt, an address wider than the box was at its first layout
                SelectPage(view, "/robots.txt");
                InApp.Ui(() => typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(html, new object[] { EventArgs.Empty }));
                InApp.WaitUntil(() => url.Text == robots);
                Assert.True(Shows(url, robots));
            });
        }
    }
}
