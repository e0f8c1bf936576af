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
                    var viewTabular = new ViewTabularForm();
                    var viewTabularControl = (ViewTabularFormController)viewTabular.Controller;
                    viewTabularControl.SetStartingData(parameter);
                    viewTabularControl.SetSpecializedLocalText();
                    viewTabularControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(viewTabular);
                    return CreateNewDocument(viewTabular, padCommand);

                case CommandType.ManageSessions:
                    var manageSessions = new ManageSessionsForm();
                    var manageSessionsControl = (ManageSessionsFormController)manageSessions.Controller;
                    manageSessionsControl.SetStartingData(parameter);
                    manageSessionsControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(manageSessions);
                    return CreateNewDocument(manageSessions, padCommand);

                case CommandType.ViewStoredRobotsTxt:
                    var viewRobotsTxt = new ViewRobotsTxtForm();
                    var viewRobotsTxtControl = (ViewRobotsTxtFormController)viewRobotsTxt.Controller;
                    viewRobotsTxtControl.SetStartingData(parameter);
                    viewRobotsTxtControl.DataLoadsAsynchronically = true;
                    viewRobotsTxtControl.SetSpecializedLocalText();
                    RegisterTabFormEvents(viewRobotsTxt);
                    return CreateNewDocument(viewRobotsTxt, padCommand);

                case CommandType.HtmlSuggestions:
                    var htmlSuggestions = new HtmlSuggestionsForm();
                    var htmlSuggestionsControl = (HtmlSuggestionsFormController)htmlSuggestions.Controller;
                    // The suggestion and inspector views register their page selectors on the form
                    // in addition to passing the starting data to the controller.
                    htmlSuggestions.RegisterPageSelectors();
                    htmlSuggestionsControl.SetStartingData(parameter);
                    htmlSuggestionsControl.DataLoadsAsynchronically = true;
                    htmlSuggestionsControl.SetSpecializedLocalText();
                    RegisterTabFormEvents(htmlSuggestions);
                    return CreateNewDocument(htmlSuggestions, padCommand);

                case CommandType.UrlSuggestions:
                    var urlSuggestions = new UrlSuggestionsForm();
                    var urlSuggestionsControl = (UrlSuggestionsFormController)urlSuggestions.Controller;
                    urlSuggestions.RegisterPageSelectors();
                    urlSuggestionsControl.SetStartingData(parameter);
                    urlSuggestionsControl.DataLoadsAsynchronically = true;
                    urlSuggestionsControl.SetSpecializedLocalText();
                    RegisterTabFormEvents(urlSuggestions);
                    return CreateNewDocument(urlSuggestions, padCommand);

                case CommandType.GASuggestions:
                    var gaSuggestions = new GASuggestionsForm();
                    var gaSuggestionsControl = (GASuggestionsFormController)gaSuggestions.Controller;
                    gaSuggestions.RegisterPageSelectors();
                    gaSuggestionsControl.SetStartingData(parameter);
                    gaSuggestionsControl.DataLoadsAsynchronically = true;
                    gaSuggestionsControl.SetSpecializedLocalText();
                    RegisterTabFormEvents(gaSuggestions);
                    return CreateNewDocument(gaSuggestions, padCommand);

                case CommandType.PerfSuggestions:
                    var perfSuggestions = new PerfSuggestionsForm();
                    var perfSuggestionsControl = (PerfSuggestionsFormController)perfSuggestions.Controller;
                    perfSuggestions.RegisterPageSelectors();
                    perfSuggestionsControl.SetStartingData(parameter);
                    perfSuggestionsControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(perfSuggestions);
                    return CreateNewDocument(perfSuggestions, padCommand);

                case CommandType.InternationalSuggestions:                  
                    var internationalSuggestions = new InternationalSuggestionsForm();
                    internationalSuggestions.RegisterPageSelectors();
                    var internationalSuggestionsControl = (InternationalSuggestionsFormController)internationalSuggestions.Controller;
                    internationalSuggestionsControl.SetStartingData(parameter);
                    internationalSuggestionsControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(internationalSuggestions);
                    return CreateNewDocument(internationalSuggestions, padCommand);

                case CommandType.FilterCustom:
                    FilterCustomForm filterCustom = new FilterCustomForm();
                    // The controller is read with as here, so a controller of another type gives
                    // null and the next call throws NullReferenceException.
                    FilterCustomFormController filterCustomControl = filterCustom.Controller as FilterCustomFormController;
                    filterCustomControl.SetStartingData(parameter);
                    filterCustomControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(filterCustom);
                    return CreateNewDocument(filterCustom, padCommand);

                case CommandType.DataExtraction:
                    DataExtractionForm dataExtraction = new DataExtractionForm();
                    DataExtractionFormController dataExtractionControl = dataExtraction.Controller as DataExtractionFormController;
                    dataExtractionControl.SetStartingData(parameter);
                    dataExtractionControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(dataExtraction);
                    return CreateNewDocument(dataExtraction, padCommand);

                case CommandType.LinksInspection:
                    LinksInspectorForm linksInspector = new LinksInspectorForm();
                    LinksInspectorFormController linksInspectorControl = linksInspector.Controller as LinksInspectorFormController;
                    linksInspector.RegisterPageSelectors();
                    linksInspectorControl.SetStartingData(parameter);
                    linksInspectorControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(linksInspector);
                    return CreateNewDocument(linksInspector, padCommand);

                case CommandType.ImagesInspection:
                    ImagesInspectorForm imagesInspector = new ImagesInspectorForm();
                    ImagesInspectorFormController imagesInspectorControl = imagesInspector.Controller as ImagesInspectorFormController;
                    imagesInspector.RegisterPageSelectors();
                    imagesInspectorControl.SetStartingData(parameter);
                    imagesInspectorControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(imagesInspector);
                    return CreateNewDocument(imagesInspector, padCommand);

                case CommandType.Readability:
                    ReadabilityForm readability = new ReadabilityForm();
                    ReadabilityFormController readabilityControl = readability.Controller as ReadabilityFormController;
                    readabilityControl.SetStartingData(parameter);
                    readabilityControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(readability);
                    return CreateNewDocument(readability, padCommand);

                // The screenshot forms take the starting data directly, with no controller in
                // between.
                case CommandType.ScreenshotsBySession:
                    ScreenshotsBySessionForm screenshotsBySession = new ScreenshotsBySessionForm();
                    screenshotsBySession.SetStartingData(parameter);
                    screenshotsBySession.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(screenshotsBySession);
                    return CreateNewDocument(screenshotsBySession, padCommand);

                // Three screenshot commands share one form; the form itself receives only the
                // parameter, while the command type goes to the document wrapper.
                case CommandType.ScreenshotsByDomain:
                case CommandType.ScreenshotsByPage: 
                case CommandType.ScreenshotsAllHomePages:
                    ScreenshotsByDomainForm screenshotsByDomain = new ScreenshotsByDomainForm();
                    screenshotsByDomain.SetStartingData(parameter);
                    screenshotsByDomain.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(screenshotsByDomain);
                    return CreateNewDocument(screenshotsByDomain, padCommand);

                case CommandType.SitemapCreate:
                    SitemapCreate sitemapCreate = new SitemapCreate();
                    SitemapCreateController sitemapCreateControl = sitemapCreate.Controller as SitemapCreateController;
                    sitemapCreateControl.SetStartingData(parameter);
                    sitemapCreateControl.DataLoadsAsynchronically = true;
                    sitemapCreateControl.SetSpecializedLocalText();
                    RegisterTabFormEvents(sitemapCreate);
                    return CreateNewDocument(sitemapCreate, padCommand);

                case CommandType.StartPage:
                    StartPageForm startPage = new StartPageForm();
                    StartPageFormController startPageControl = (StartPageFormController)startPage.Controller;
                    startPageControl.SetStartingData(parameter);
                    startPageControl.DataLoadsAsynchronically = true;
                    RegisterTabFormEvents(startPage);
                    return CreateNewDocument(startPage, padCommand);

                case CommandType.Lab:
                    // The Lab command opens a DummyForm with no controller and no starting data.
                    DockContent dummyForm = new DummyForm();
                    RegisterTabFormEvents(dummyForm);
                    return CreateNewDocument(dummyForm, padCommand);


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
