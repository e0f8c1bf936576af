/*
 * Manages the document tabs of a docking panel. TabsHelper opens a tab for a command, reuses an
 * open tab when its document accepts the parameter, and forgets a tab when it closes. TabsHack
 * adds hover icons, a close box and a right-click close menu to the tab strip by reaching
 * non-public members of the docking library through reflection. Every new tab passes through
 * CreateNewDocument, which shows it and then calls DecorateTabStrip, so the mouse handlers follow
 * the current document tab strip. Closing a tab raises TabClosed, which removes the tab from the
 * command map and releases its form from the session data pool.
 */
using BrameVel.WinFormGui.ObjectModel;
using System.Reflection;
using System;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using BrameVel.WinFormGui.AppServiceReference;

namespace BrameVel.WinFormGui.Helpers {
    /// <summary>
    /// Wraps the tab strip of the document pane: hooks its mouse events, tracks the hovered tab,
    /// swaps tab icons to show a close box, and owns the tab context menu. Two of the three library
    /// members it needs are found by name in the constructor, which throws at once if either is
    /// missing.
    /// </summary>
    class TabsHack {

        /// <summary>
        /// Guards the swap of tsc and its event hooks in DecorateTabStrip.
        /// </summary>
        readonly object tscLocker = new object();
        /// <summary>
        /// Tab strip whose mouse events are hooked now; null until DecorateTabStrip finds a
        /// document pane.
        /// </summary>
        private DockPaneStripBase tsc;
        /// <summary>
        /// Non-public DockPane.TabStripControl getter, looked up once in the constructor.
        /// </summary>
        private PropertyInfo piTsc;
        /// <summary>
        /// Non-public parameterless HitTest on the strip; its int result is the tab under the
        /// cursor, and -1 is handled as no tab.
        /// </summary>
        private MethodInfo miHT;
        /// <summary>
        /// Looked up lazily on the strip's runtime type in GetTabXRect(int) and then cached.
        /// </summary>
        private MethodInfo miGetTabRectangle;
        private Form owner;
        private DockPanel dockPanel;
        private ContextMenuStrip contextMenuTabs;
        /// <summary>
        /// Tab index under the cursor at the last mouse move, or -1 when there is none; MouseMove
        /// uses it to decide whether icons may need restoring.
        /// </summary>
        private volatile int prevTabIdx = -1;
        private ToolStripMenuItem miCloseTab;
        private ToolStripMenuItem miCloseAllButThisTab;
        private ToolStripMenuItem miCloseAllTab;

        public TabsHack(Form owner, DockPanel dockPanel, IContainer container) {
            this.owner = owner;
            this.dockPanel = dockPanel;

            // Both lookups fail here rather than at the first mouse event, so a library change
            // that renames these members shows up at startup.
            piTsc = typeof(DockPane).GetProperty("TabStripControl", BindingFlags.Instance | BindingFlags.NonPublic);
            if (this.piTsc == null)
                throw new ApplicationException("Note for the developer: check for proper tab context menu working after updating docking library");
            miHT = typeof(DockPaneStripBase).GetMethod("HitTest", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { }, null);
            if (miHT == null)
                throw new ApplicationException("Note for the developer: check for proper tab context menu working after updating docking library");



            // Passing the container registers the menu in the owner's component container, so the
            // menu is disposed together with it.
            this.contextMenuTabs = new System.Windows.Forms.ContextMenuStrip(container);
            this.miCloseTab = new System.Windows.Forms.ToolStripMenuItem();
            this.miCloseAllButThisTab = new System.Windows.Forms.ToolStripMenuItem();
            this.miCloseAllTab = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuTabs.SuspendLayout();
            // Texts and layout for the menu and its items come from the owner form's resources
            // under the keys set below, so the owner's resources must hold those keys.
            var resources = new System.ComponentModel.ComponentResourceManager(this.owner.GetType());

            // 
            // contextMenuTabs
            // 
            this.contextMenuTabs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCloseTab,
            this.miCloseAllButThisTab,
            this.miCloseAllTab});
            this.contextMenuTabs.Name = "contextMenuTabs";
            resources.ApplyResources(this.contextMenuTabs, "contextMenuTabs");
            // 
            // miCloseTab
            // 
            this.miCloseTab.Name = "miCloseTab";
            resources.ApplyResources(this.miCloseTab, "miCloseTab");
            this.miCloseTab.Click += new System.EventHandler(this.miCloseTab_Click);
            // 
            // miCloseAllButThisTab
            // 
            this.miCloseAllButThisTab.Name = "miCloseAllButThisTab";
            resources.ApplyResources(this.miCloseAllButThisTab, "miCloseAllButThisTab");
            this.miCloseAllButThisTab.Click += new System.EventHandler(this.miCloseAllButThisTab_Click);
            // 
            // miCloseAllTab
            // 
            this.miCloseAllTab.Name = "miCloseAllTab";
            resources.ApplyResources(this.miCloseAllTab, "miCloseAllTab");
            this.miCloseAllTab.Click += new System.EventHandler(this.miCloseAllTab_Click);
            this.contextMenuTabs.ResumeLayout(false);
            // On every language switch the item texts are reloaded from the same resource manager;
            // the handler keeps this object and the resource manager reachable for as long as the
            // event holds it.
            TheApp.Instance.LanguageChanged += (object sender, EventArgs e) => {
                this.contextMenuTabs.SuspendLayout();
                FormLanguageSwitchSingleton.RefreshMenuLanguage(resources, this.contextMenuTabs.Items);
                this.contextMenuTabs.ResumeLayout();
            };
        }

        /// <summary>
        /// Moves the three mouse handlers to the current document tab strip. It unhooks them from
        /// the old strip first, so a strip that stays the same never gets them twice, and then
        /// hooks the new strip if a document pane exists.
        /// </summary>
        internal void DecorateTabStrip() {

            lock (this.tscLocker) {
                if (this.tsc != null) {
                    this.tsc.MouseUp -= tsc_MouseUp;
                    this.tsc.MouseMove -= tsc_MouseMove;
                    this.tsc.MouseLeave -= tsc_MouseLeave;
                }

                this.tsc = this.GetTabsStrip();

                if (this.tsc != null) {
                    this.tsc.MouseUp += tsc_MouseUp;
                    this.tsc.MouseMove += tsc_MouseMove;
                    this.tsc.MouseLeave += tsc_MouseLeave;
                }
            }
        }

        private DockPaneStripBase GetTabsStrip() {

            // Only the first pane in Document state is used; strips of any further document panes
            // get no handlers.
            var activePane = this.dockPanel.Panes.FirstOrDefault(x => x.DockState == DockState.Document);

            if (activePane == null) return null;

            return (DockPaneStripBase)this.piTsc.GetValue(activePane, null);
        }

        /// <summary>
        /// On each move, resets the icons of tabs the cursor has left, then shows the hovered tab's
        /// close box as active when the cursor is on it and as passive otherwise. The strip is
        /// repainted only when some icon actually changed, not on every mouse move.
        /// </summary>
        void tsc_MouseMove(object sender, MouseEventArgs e) {
            var should_invalidate = false;

            var tabIdx = (int)this.miHT.Invoke(this.tsc, new object[] { });

            // Every document except the hovered one gets its icon restored, not only the one at
            // prevTabIdx.
            if (this.prevTabIdx != -1) {
                var docs = this.dockPanel.DocumentsToArray();
                for (int i = 0; i < docs.Length; i++) {
                    if (i == tabIdx)
                        continue;
                    var myDoc = docs[i] as MyDockableDoc;
                    if (myDoc == null)
                        continue;

                    // previously hovered doc
                    var prevIcon = myDoc.Icon;
                    var passiveIcon = myDoc.RestoreIcon();

                    // Icons are compared with ==, so a change counts when RestoreIcon returns a
                    // different object than the current Icon.
                    should_invalidate |= !(passiveIcon == prevIcon);
                }
            }
            this.prevTabIdx = tabIdx;

            if (tabIdx != -1) {
                var doc = this.GetTabDoc(tabIdx);
                if (doc != null) {
                    var prevIcon = doc.Icon;
                    Icon hoverIcon;
                    var xRect = this.GetTabXRect(tabIdx);
                    // Example: for a tab whose rectangle starts at (100, 2), a cursor at (115, 10)
                    // lies in the box (110, 6)–(123, 19) and gets the active icon.
                    if (this.IsInRect(e.Location, xRect)) {
                        hoverIcon = doc.SetClosureActiveIcon();
                    }
                    else {
                        hoverIcon = doc.SetClosurePassiveIcon();
                    }
                    should_invalidate |= !(hoverIcon == prevIcon);
                }
            }

            if (should_invalidate) {
                this.tsc.Refresh();
            }
        }

        /// <summary>
        /// Inclusive on all four edges, unlike Rectangle.Contains, which excludes the right and
        /// bottom edges; for X=110 and Width=13, points with X from 110 through 123 match.
        /// </summary>
        private bool IsInRect(Point point, Rectangle xRec) {
            return (point.X >= xRec.X && point.X <= (xRec.X + xRec.Width) && point.Y >= xRec.Y && point.Y <= (xRec.Y + xRec.Height));
        }

        /// <summary>
        /// The close box is a 13 by 13 square placed 10 pixels right of and 4 pixels below the
        /// tab's top-left corner; a tab at (100, 2) gives (110, 6, 13, 13).
        /// </summary>
        private Rectangle GetTabXRect(Rectangle tabRec) {

            var xMargin = 10;
            var yMargin = 4;
            var xSize = 13;

            return new Rectangle(tabRec.X + xMargin, tabRec.Y + yMargin, xSize, xSize);
        }

        /// <summary>
        /// Only the last hovered tab is restored here; resetting prevTabIdx makes the next
        /// MouseMove skip the restore loop.
        /// </summary>
        private void tsc_MouseLeave(object sender, EventArgs e) {
            if (this.prevTabIdx != -1) {
                var doc = this.GetTabDoc(this.prevTabIdx);
                if (doc != null) {
                    doc.RestoreIcon();
                    this.tsc.Refresh();
                }
            }

            this.prevTabIdx = -1;
        }

        /// <summary>
        /// Acts only on left and right buttons released over a tab; the tab index comes from a
        /// fresh HitTest, not from prevTabIdx.
        /// </summary>
        void tsc_MouseUp(object sender, MouseEventArgs e) {
            if (!(e.Button == MouseButtons.Right || e.Button == MouseButtons.Left))
                return;

            var tabIdx = (int)this.miHT.Invoke(this.tsc, new object[] { });
            if (tabIdx == -1)
                return;

            // The menu opens at the click point; its items act on the panel's active document and
            // on DocumentsToArray, not on tabIdx.
            if (e.Button == MouseButtons.Right) {
                this.miCloseTab.Enabled = this.dockPanel.ActiveDocument != null;
                this.miCloseAllTab.Enabled = this.miCloseAllButThisTab.Enabled = this.dockPanel.DocumentsCount > 1;
                this.contextMenuTabs.Show(this.tsc, new Point(e.X, e.Y));
            }
            else if (e.Button == MouseButtons.Left) {
                // A left click inside the close box closes the panel's active document; the hit
                // tab index is used only to locate the box.
                var xRect = this.GetTabXRect(tabIdx);
                if (this.IsInRect(e.Location, xRect)) {
                    this.dockPanel.ActiveDocument.DockHandler.Close();
                }
            }
        }

        /// <summary>
        /// Treats a strip tab index as an index into DocumentsToArray; an out-of-range index, or a
        /// document that is not a MyDockableDoc, gives null, and callers then skip it.
        /// </summary>
        private MyDockableDoc GetTabDoc(int tabIdx) {

            var docs = this.dockPanel.DocumentsToArray();

            if (tabIdx < 0 || tabIdx >= docs.Length)
                return null;

            var doc = docs[tabIdx];
            return doc as MyDockableDoc;
        }

        /// <summary>
        /// The non-public method is looked up once on the strip's runtime type and cached; it takes
        /// the tab index and returns that tab's rectangle, which is then reduced to the close box.
        /// </summary>
        private Rectangle GetTabXRect(int tabIdx) {

            if (this.miGetTabRectangle == null) {
                this.miGetTabRectangle = this.tsc.GetType().GetMethod("GetTabRectangle_Document",
                    BindingFlags.Instance | BindingFlags.NonPublic, null,
                    new Type[] { typeof(int) }, null);
            }

            var tabRec = (Rectangle)this.miGetTabRectangle.Invoke(this.tsc, new object[] { tabIdx });
            return GetTabXRect(tabRec);
        }

        private void miCloseTab_Click(object sender, EventArgs e) {
            this.dockPanel.ActiveDocument.DockHandler.Close();
        }

        /// <summary>
        /// DocumentsToArray returns a snapshot, so closing documents inside the loop does not
        /// change the sequence being walked; every document whose handler is not activated is
        /// closed.
        /// </summary>
        private void miCloseAllButThisTab_Click(object sender, EventArgs e) {
            foreach (var doc in this.dockPanel.DocumentsToArray()) {
                if (!doc.DockHandler.IsActivated) {
                    doc.DockHandler.Close();
                }
            }
        }

        /// <summary>
        /// Closes every document in the snapshot, the active one included.
        /// </summary>
        private void miCloseAllTab_Click(object sender, EventArgs e) {
            foreach (var doc in this.dockPanel.DocumentsToArray()) {
                doc.DockHandler.Close();
            }
        }
    }

    /// <summary>
    /// Opens tabs by command, keeps a per-command list of open documents so a matching one can be
    /// reused, and forgets each document when its tab closes. All access to dicTabs is serialized
    /// by locking on the dictionary itself.
    /// </summary>
    class TabsHelper {

        private Form owner;
        private DockPanel dockPanel;

        /// <summary>
        /// Keyed by the command a tab was opened with. A key is added only together with its first
        /// entry and removed as soon as its list empties, so any key present has at least one
        /// entry.
        /// </summary>
        private Dictionary<CommandType, IList<TabsBag>> dicTabs = new Dictionary<CommandType, IList<TabsBag>>();

        private TabsHack tabsHack;

        /// <summary>
        /// Pairs a document with the parameter it was opened with; only Doc is read here.
        /// </summary>
        private class TabsBag {
            public MyDockableDoc Doc { get; set; }
            public object Parameter { get; set; }
        }

        public TabsHelper(Form owner, DockPanel dockPanel, IContainer container) {

            this.owner = owner;
            this.dockPanel = dockPanel;
            this.tabsHack = new TabsHack(owner, dockPanel, container);
        }

        /// <summary>
        /// Asks each open document of the same command whether it matches parameter; the first that
        /// agrees is activated and nothing new is opened. Otherwise a new tab is created and
        /// recorded, all inside the lock, so a second caller sees the first caller's tab before it
        /// decides.
        /// </summary>
        public void CreateOrSelectTab(CommandType padCommand, object parameter = null) {
            lock (this.dicTabs) {
                IList<TabsBag> lstTabs;

                if (this.dicTabs.TryGetValue(padCommand, out lstTabs) && (lstTabs != null)) {
                    foreach (var t in lstTabs) {
                        if (t.Doc.ShouldIBeActivated(parameter)) {
                            t.Doc.Activate();
                            return;
                        }
                    }
                }

                var doc = this.CreateTab(padCommand, parameter);


                // TryGetValue leaves lstTabs null when the command has no entry, and that is how
                // the first tab of a command gets its list.
                if (lstTabs == null) {
                    lstTabs = new List<TabsBag>();
                    this.dicTabs[padCommand] = lstTabs;
                }

                lstTabs.Add(new TabsBag { Doc = doc, Parameter = parameter });
            }
        }


        /// <summary>
        /// Opens a tab and subscribes doc_TabClosed. When called directly, it does not record the
        /// tab in dicTabs, so CreateOrSelectTab will not reuse it, and on close doc_TabClosed finds
        /// no entry and only releases the form from the session data pool.
        /// </summary>
        public MyDockableDoc CreateTab(CommandType padCommand, object parameter = null) {
            var ret = this.CreateTabNoReg(padCommand, parameter);
            ret.TabClosed += new EventHandler<TabClosedEventArgs>(this.doc_TabClosed);
            return ret;
        }

        /// <summary>
        /// Maps each command to its form. The five crawl commands share SiteFetcherDialog, and the
        /// three ScreenshotsByDomain, ScreenshotsByPage and ScreenshotsAllHomePages commands share
        /// ScreenshotsByDomainForm; they differ only by the command passed to the document. All
        /// forms except SiteFetcherDialog and DummyForm load asynchronously, ManageSessionsForm and
        /// DummyForm get no starting data, and an unlisted command throws before any form is built.
        /// </summary>
        private MyDockableDoc CreateTabNoReg(CommandType padCommand, object parameter = null) {
            switch (padCommand) {
                case CommandType.NewCrawl:
                case CommandType.CrawlAgain:
                case CommandType.CrawlSitemap:
                case CommandType.CrawlList:
                case CommandType.MultiCrawl: {
                        var form = new SiteFetcherDialog();
                        form.SetStartingData(parameter);
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.ViewSession: {
                        var form = new ViewSessionForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.ViewIndex: {
                        var form = new ViewIndexForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.ViewTabular: {
                        var form = new ViewTabularForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.ManageSessions: {
                        var form = new ManageSessionsForm();
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.ViewStoredRobotsTxt: {
                        var form = new ViewRobotsTxtForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.HtmlSuggestions: {
                        var form = new HtmlSuggestionsForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.UrlSuggestions: {
                        var form = new UrlSuggestionsForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.GASuggestions: {
                        var form = new GASuggestionsForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.PerfSuggestions: {
                        var form = new PerfSuggestionsForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.InternationalSuggestions: {
                        var form = new InternationalSuggestionsForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.FilterCustom: {
                        var form = new FilterCustomForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.DataExtraction: {
                        var form = new DataExtractionForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.LinksInspection: {
                        var form = new LinksInspectorForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.Readability: {
                        var form = new ReadabilityForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.ScreenshotsBySession: {
                        var form = new ScreenshotsBySessionForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.ScreenshotsByDomain:
                case CommandType.ScreenshotsByPage:
                case CommandType.ScreenshotsAllHomePages: {
                        var form = new ScreenshotsByDomainForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }

                case CommandType.SitemapCreate: {
                        var form = new SitemapCreate();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }

                case CommandType.StartPage: {
                        var form = new StartPageForm();
                        form.SetStartingData(parameter);
                        form.DataLoadsAsynchronically = true;
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                case CommandType.Lab: {
                        DockContent form = new DummyForm() { };
                        RegisterTabFormEvents(form);
                        return this.CreateNewDocument(form, padCommand);
                    }
                default:
                    throw new ArgumentOutOfRangeException("padCommand");

            }

        }

        /// <summary>
        /// The handler only unsubscribes itself when the form closes; because it is static, it does
        /// not keep the TabsHelper reachable from the form.
        /// </summary>
        private static void RegisterTabFormEvents(Form form) {
            form.FormClosed += form_FormClosed;
        }

        private static void form_FormClosed(object sender, FormClosedEventArgs e) {
            UnRegisterTabFormEvents(sender);
        }

        private static void UnRegisterTabFormEvents(object sender) {
            var form = sender as Form;
            if (form == null)
                return;
            form.FormClosed -= form_FormClosed;
        }

        /// <summary>
        /// Wraps the form in a MyDockableDoc tagged with the command and shows it: as an MDI child
        /// of owner when the panel uses SystemMdi, and docked in dockPanel otherwise. It then
        /// redecorates the tab strip, so the mouse handlers sit on whichever document strip exists
        /// after this show.
        /// </summary>
        private MyDockableDoc CreateNewDocument(DockContent form, CommandType padCommand) {
            var doc = new MyDockableDoc(form, padCommand);
            if (this.dockPanel.DocumentStyle == DocumentStyle.SystemMdi) {
                doc.MdiParent = this.owner;
                doc.Show();
            }
            else {
                doc.Show(this.dockPanel);
            }

            this.tabsHack.DecorateTabStrip();

            return doc;
        }

        /// <summary>
        /// Finds the closing document by reference among its command's bags and removes it,
        /// dropping the key when the list empties; a null event argument is ignored entirely.
        /// </summary>
        private void doc_TabClosed(object sender, TabClosedEventArgs e) {
            if (e == null)
                return;
            var padCommand = e.PadCommand;
            lock (this.dicTabs) {
                IList<TabsBag> lstTabs;

                if (this.dicTabs.TryGetValue(padCommand, out lstTabs)) {
                    TabsBag bag = null;
                    foreach (var t in lstTabs) {
                        if (object.ReferenceEquals(t.Doc, sender)) {
                            bag = t;
                            break;
                        }
                    }
                    if (bag != null) {
                        lstTabs.Remove(bag);
                        if (lstTabs.Count == 0) {
                            this.dicTabs.Remove(padCommand);
                        }
                    }
                }
            }
            // The form is released from the session data pool outside the lock, and even when no
            // bag matched.
            if (e.TabForm != null) {
                TheApp.Instance.SessionDataPool.RemoveClient(e.TabForm);
            }
        }
    }
}
