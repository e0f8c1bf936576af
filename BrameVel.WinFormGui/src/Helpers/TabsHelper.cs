/*
 * Opens document tabs in a dock panel for each command type. It keeps a per-command registry of
 * the open tabs, so a repeat request can bring an existing tab forward instead of opening another.
 * CreateOrSelectTab checks the registry first. If no tab matches, CreateTab builds the form and
 * its controller through CreateTabNoReg, wraps it in a MyDockableDoc via CreateNewDocument and
 * wires help-id and close events, and the new document is added to the registry. When a tab
 * reports closing, doc_TabClosed removes it from the registry and releases its form from the
 * session data pool, both paths locking on the shared dictionary.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using System.ComponentModel;

namespace BrameVel.WinFormGui.Helpers
{
    /// <summary>
    /// One instance serves one owner form and dock panel, and the registry lives only inside that
    /// instance, so tabs opened through another instance are not tracked here.
    /// </summary>
    class TabsHelper
    {
        /// <summary>
        /// Registry entry pairing an open document with the parameter it was opened with.
        /// </summary>
        private class TabsBag
        {
            public MyDockableDoc Doc { get; set; }
            public object Parameter { get; set; }
        }

        private Form owner;
        private DockPanel dockPanel;
        private TabsHack tabsHack;

        /// <summary>
        /// Maps each command type to the documents currently open for it; a key is removed once its
        /// last document closes, so a key present here never holds an empty list.
        /// </summary>
        private Dictionary<CommandType, IList<TabsBag>> dicTabs = new Dictionary<CommandType, IList<TabsBag>>();

        public TabsHelper(Form owner, DockPanel dockPanel, IContainer container)
        {
            this.owner = owner;
            this.dockPanel = dockPanel;

            // TabsHack gets the same owner, dock panel and container, and CreateNewDocument asks
            // it to redecorate the tab strip after every new document is shown.
            tabsHack = new TabsHack(owner, dockPanel, container);
            // A docked tab is a child window, which gets no activation of its own: the panel tells
            // which tab became the current one.
            dockPanel.ActiveDocumentChanged += (sender, e) => { var doc = dockPanel.ActiveDocument as MyDockableDoc; if (doc != null) doc.OnTabActivated(); };
        }

        /// <summary>
        /// Each existing document of the command type is asked, in opening order, whether it should
        /// take this parameter; the first that agrees is activated and nothing new is created.
        /// Otherwise a new tab is created and recorded, so two ViewSession requests whose documents
        /// both decline end up as two entries under ViewSession.
        /// </summary>
        public void CreateOrSelectTab(CommandType padCommand, object parameter = null)
        {
            lock( dicTabs )
            {
                IList<TabsBag> tabsList = null;
                if( dicTabs.TryGetValue(padCommand, out tabsList ))
                {
                    // A key mapped to null is treated like a missing key, and the list is rebuilt
                    // further down.
                    if (tabsList != null)
                    {
                        // make sure that the content allows same tab type to be opened multiple times (for example crawl type does not allow multiple tabs)
                        foreach (TabsBag tab in tabsList)
                        {
                            if (tab.Doc.ShouldIBeActivated(parameter))
                            {
                                tab.Doc.Activate();
                                return;
                            }
                        }
                    }
                }

                // Creation happens inside the lock, so a close event handled on another thread
                // waits until the new entry is recorded.
                MyDockableDoc doc = CreateTab(padCommand, parameter);

                if (tabsList == null)
                {
                    tabsList = new List<TabsBag>();
                    dicTabs[padCommand] = tabsList;
                }

                tabsList.Add( new TabsBag() { Doc = doc, Parameter = parameter });
            }
        }

        /// <summary>
        /// Builds, shows and wires the document without recording it in the registry; a tab opened
        /// directly through this method is untracked, and its later close finds no entry and only
        /// releases the form from the session data pool.
        /// </summary>
        public MyDockableDoc CreateTab(CommandType padCommand, object parameter = null)
        {
            MyDockableDoc doc = CreateTabNoReg(padCommand, parameter);
            doc.VSSHelpId = HelpHelper.GetVssHelpIDForTab(padCommand);
            doc.TabClosed += doc_TabClosed;

            // The help id is raised now for the new tab and again every time the tab is activated,
            // so the help target follows whichever tab has focus.
            doc.Activated += (sender, e) => { TheApp.Instance.RaiseVSSHelpEvent(doc.VSSHelpId); };

            TheApp.Instance.RaiseVSSHelpEvent(doc.VSSHelpId);
            return doc;
        }

        /// <summary>
        /// Picks the form for the command type and passes the parameter to the form's controller,
        /// or to the form itself for the screenshot views. It marks data as loading asynchronously,
        /// hooks FormClosed and hands the form to CreateNewDocument. Any command type not listed
        /// throws NotImplementedException.
        /// </summary>
        private MyDockableDoc CreateTabNoReg(CommandType padCommand, object parameter = null)
        {
            switch (padCommand)
            {
                // All five crawl commands share one dialog, and only the parameter decides what it
                // starts with.
                case CommandType.NewCrawl:
                case CommandType.CrawlAgain:
                case CommandType.CrawlSitemap:
                case CommandType.CrawlList:
                case CommandType.MultiCrawl:
                    var sc = new SiteFetcherDialog();
                    // The form's controller must be a SiteFetcherDialogController, or this direct
                    // cast throws InvalidCastException.
                    var dialogCrawler = (SiteFetcherDialogController)sc.Controller;
                    dialogCrawler.SetStartingData(parameter);
                    RegisterTabFormEvents(sc);
                    return CreateNewDocument(sc, padCommand);

                case CommandType.ViewSession:
                    var viewSession = new ViewSessionForm();
                    ViewSessionFormController viewSessionControl = (ViewSessionFormController)viewSession.Controller;
                    viewSessionControl.SetStartingData(parameter);
                    viewSessionControl.SetSpecializedLocalText();
                    viewSessionControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(viewSession);
                    return CreateNewDocument(viewSession, padCommand);

                case CommandType.ViewIndex:
                    var viewIndex = new ViewIndexForm();
                    var viewIndexControl = (ViewIndexFormController)viewIndex.Controller;
                    viewIndexControl.SetStartingData(parameter);
                    viewIndexControl.SetSpecializedLocalText();
                    viewIndexControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(viewIndex);
                    return CreateNewDocument(viewIndex, padCommand);

                case CommandType.ViewTabular:
                    var f = new ViewTabularForm();
                    var c = (ViewTabularFormController)f.Controller;
                    c.SetStartingData(parameter);
                    c.SetSpecializedLocalText();
                    c.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f);
                    MyDockableDoc doc = CreateNewDocument(f, padCommand);
                    return doc;

                case CommandType.ManageSessions:
                    var f2 = new ManageSessionsForm();
                    var c2 = (ManageSessionsFormController)f2.Controller;
                    c2.SetStartingData(parameter);
                    c2.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f2);
                    return CreateNewDocument(f2, padCommand);

                case CommandType.ViewStoredRobotsTxt:
                    var f3 = new ViewRobotsTxtForm();
                    var c3 = (ViewRobotsTxtFormController)f3.Controller;
                    c3.SetStartingData(parameter);
                    c3.DataLoadsAsynchronically = true;
                    c3.SetSpecializedLocalText();
                    RegisterTabFormEvents(f3);
                    return CreateNewDocument(f3, padCommand);

                case CommandType.HtmlSuggestions:
                    var f4 = new HtmlSuggestionsForm();
                    var c4 = (HtmlSuggestionsFormController)f4.Controller;
                    // The suggestion and inspector views register their page selectors on the form
                    // in addition to passing the starting data to the controller.
                    f4.RegisterPageSelectors();
                    c4.SetStartingData(parameter);
                    c4.DataLoadsAsynchronically = true;
                    c4.SetSpecializedLocalText();
                    RegisterTabFormEvents(f4);
                    return CreateNewDocument(f4, padCommand);

                case CommandType.UrlSuggestions:
                    var f5 = new UrlSuggestionsForm();
                    var c5 = (UrlSuggestionsFormController)f5.Controller;
                    f5.RegisterPageSelectors();
                    c5.SetStartingData(parameter);
                    c5.DataLoadsAsynchronically = true;
                    c5.SetSpecializedLocalText();
                    RegisterTabFormEvents(f5);
                    return CreateNewDocument(f5, padCommand);

                case CommandType.GASuggestions:
                    var f6 = new GASuggestionsForm();
                    var c6 = (GASuggestionsFormController)f6.Controller;
                    f6.RegisterPageSelectors();
                    c6.SetStartingData(parameter);
                    c6.DataLoadsAsynchronically = true;
                    c6.SetSpecializedLocalText();
                    RegisterTabFormEvents(f6);
                    return CreateNewDocument(f6, padCommand);

                case CommandType.PerfSuggestions:
                    var f7 = new PerfSuggestionsForm();
                    var c7 = (PerfSuggestionsFormController)f7.Controller;
                    f7.RegisterPageSelectors();
                    c7.SetStartingData(parameter);
                    c7.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f7);
                    return CreateNewDocument(f7, padCommand);

                case CommandType.InternationalSuggestions:                  
                    var f8 = new InternationalSuggestionsForm();
                    f8.RegisterPageSelectors();
                    var c8 = (InternationalSuggestionsFormController)f8.Controller;
                    c8.SetStartingData(parameter);
                    c8.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f8);
                    return CreateNewDocument(f8, padCommand);

                case CommandType.FilterCustom:
                    FilterCustomForm f9 = new FilterCustomForm();
                    // The controller is read with as here, so a controller of another type gives
                    // null and the next call throws NullReferenceException.
                    FilterCustomFormController c9 = f9.Controller as FilterCustomFormController;
                    c9.SetStartingData(parameter);
                    c9.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f9);
                    return CreateNewDocument(f9, padCommand);

                case CommandType.DataExtraction:
                    DataExtractionForm f10 = new DataExtractionForm();
                    DataExtractionFormController c10 = f10.Controller as DataExtractionFormController;
                    c10.SetStartingData(parameter);
                    c10.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f10);
                    return CreateNewDocument(f10, padCommand);

                case CommandType.LinksInspection:
                    LinksInspectorForm f11 = new LinksInspectorForm();
                    LinksInspectorFormController c11 = f11.Controller as LinksInspectorFormController;
                    f11.RegisterPageSelectors();
                    c11.SetStartingData(parameter);
                    c11.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f11);
                    return CreateNewDocument(f11, padCommand);

                case CommandType.ImagesInspection:
                    ImagesInspectorForm f12 = new ImagesInspectorForm();
                    ImagesInspectorFormController c12 = f12.Controller as ImagesInspectorFormController;
                    f12.RegisterPageSelectors();
                    c12.SetStartingData(parameter);
                    c12.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f12);
                    return CreateNewDocument(f12, padCommand);

                case CommandType.Readability:
                    ReadabilityForm f13 = new ReadabilityForm();
                    ReadabilityFormController c13 = f13.Controller as ReadabilityFormController;
                    c13.SetStartingData(parameter);
                    c13.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f13);
                    return CreateNewDocument(f13, padCommand);

                // The screenshot forms take the starting data directly, with no controller in
                // between.
                case CommandType.ScreenshotsBySession:
                    ScreenshotsBySessionForm f14 = new ScreenshotsBySessionForm();
                    f14.SetStartingData(parameter);
                    f14.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f14);
                    return CreateNewDocument(f14, padCommand);

                // Three screenshot commands share one form; the form itself receives only the
                // parameter, while the command type goes to the document wrapper.
                case CommandType.ScreenshotsByDomain:
                case CommandType.ScreenshotsByPage: 
                case CommandType.ScreenshotsAllHomePages:
                    ScreenshotsByDomainForm f15 = new ScreenshotsByDomainForm();
                    f15.SetStartingData(parameter);
                    f15.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f15);
                    return CreateNewDocument(f15, padCommand);

                case CommandType.SitemapCreate:
                    SitemapCreate f16 = new SitemapCreate();
                    SitemapCreateController c16 = f16.Controller as SitemapCreateController;
                    c16.SetStartingData(parameter);
                    c16.DataLoadsAsynchronically = true;
                    c16.SetSpecializedLocalText();
                    RegisterTabFormEvents(f16);
                    return CreateNewDocument(f16, padCommand);

                case CommandType.StartPage:
                    StartPageForm f19 = new StartPageForm();
                    StartPageFormController c19 = (StartPageFormController)f19.Controller;
                    c19.SetStartingData(parameter);
                    c19.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(f19);
                    MyDockableDoc doc19 = CreateNewDocument(f19, padCommand);
                    return doc19;

                case CommandType.Lab:
                    // The Lab command opens a DummyForm with no controller and no starting data.
                    DockContent form0 = new DummyForm();
                    RegisterTabFormEvents(form0);
                    return CreateNewDocument(form0, padCommand);


                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// The handler is static, so the subscription keeps no reference from the form back to this
        /// helper, and it detaches itself once the form closes.
        /// </summary>
        private static void RegisterTabFormEvents(Form form)
        {
            form.FormClosed += form_FormClosed;
        }

        private static void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnRegisterTabFormEvents( sender );
        }

        private static void UnRegisterTabFormEvents(object sender)
        {
            // Senders that are not forms are ignored.
            var form = sender as Form;
            if (form == null)
                return;

            form.FormClosed -= form_FormClosed;
        }

        private MyDockableDoc CreateNewDocument(DockContent form, CommandType padCommand)
        {
            var doc = new MyDockableDoc(form, padCommand);
            // Under SystemMdi the document becomes an MDI child of the owner form; every other
            // document style docks it into the panel.
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                doc.MdiParent = owner;
                doc.Show();
            }
            else
                doc.Show(dockPanel);

            tabsHack.DecorateTabStrip();

            return doc;
        }

        /// <summary>
        /// Removes the closing document from its command's list, matching by reference against the
        /// sender, and drops the key when the list empties, so CreateOrSelectTab no longer offers
        /// that tab. The form is then released from the session data pool outside the lock.
        /// </summary>
        private void doc_TabClosed(object sender, TabClosedEventArgs e)
        {
            // Without event data there is no command type to look up, so nothing is removed.
            if (e == null)
                return;

            var padCommand = e.PadCommand;

            lock( dicTabs )
            {
                IList<TabsBag> tabsList = null;
                if (dicTabs.TryGetValue(padCommand, out tabsList))
                {
                    TabsBag tabToRemove = null;
                    foreach (TabsBag tab in tabsList)
                    {
                        if (tab.Doc == sender)
                        { 
                            tabToRemove = tab;
                            break;
                        }
                    }

                    if (tabToRemove != null)
                    {
                        tabsList.Remove(tabToRemove);
                        // Closing the only open ViewIndex tab, for example, removes the ViewIndex
                        // key entirely.
                        if (tabsList.Count == 0)
                        {
                            dicTabs.Remove(padCommand);
                        }
                    }
                }
            }

            // Runs even when the document was never registered.
            if (e.TabForm != null)
                TheApp.Instance.SessionDataPool.RemoveClient(e.TabForm);
        }

        
    }
}
