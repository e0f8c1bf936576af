/*
 * Routes every user action to one dispatcher: menu items carry a CommandType in their Tag, and
 * clicks, nav panel clicks and commands raised elsewhere all reach ProcessCommand through the
 * shared command bus, which opens modal dialogs or asks the tabs helper to create or select docked
 * tabs. The constructor tags the menu, applies edition-dependent visibility and enablement, and
 * wires language switching. OnLoad defers heavier setup to the first idle tick, which builds the
 * nav panel, checks for updates, shows edition prompts and loads a project. LoadProjectUI loops
 * between a project chooser and LoadPrjWithSplash until a database opens. On closing, the form
 * waits behind a splash until pending writes and session deletions finish, then shuts down help
 * and IPC.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Linq;

using WeifenLuo.WinFormsUI.Docking;

using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;

using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.IPC;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.CultureSettings;

using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.AppServiceReference;
#endregion
namespace BrameVel.WinFormGui
{
    public partial class MainForm : Form, IMainFormView
    {
        #region fields
        /// <summary>
        /// Built first in the constructor with this form as its view; it handles the Shown event
        /// and recomputes the window title after every successful project load.
        /// </summary>
        private MainFormController controller ;
        /// <summary>
        /// Docked on the left during the first idle pass; its ProcessClicks flag is turned off
        /// around each project load and turned on once startup finishes.
        /// </summary>
        private readonly NavPanel navPanel = new NavPanel() ;
        /// <summary>
        /// True only while the constructor makes its first edition-changed call, so the initial
        /// title has no project prefix; later edition changes prefix the last project name.
        /// </summary>
        private bool firstLoad = true;
        /// <summary>
        /// Static and written by the ResumeLayout override, which the designer code also reaches at
        /// the end of InitializeComponent; Application_Idle uses its width to scale the left dock
        /// area.
        /// </summary>
        public static SizeF MyAutoScaleFactor;

        /// <summary>
        /// Needs dockPanel and components, so it can only be created after InitializeComponent has
        /// run.
        /// </summary>
        private readonly TabsHelper tabsHelper;
        /// <summary>
        /// Inserted as the first top-level menu entry; its LanguageChanged event drives the
        /// app-wide language switch.
        /// </summary>
        private LanguageMenuItem langMenuItem ;
        #endregion

        /// <summary>
        /// The MainForm constructor.
        /// </summary>
        public MainForm()
        {
            // Created before InitializeComponent, so it must not touch any control during
            // construction.
            controller = new MainFormController( this ) ;
            var ipc = new MainFormIPC( this );

            // Every control field used below (dockPanel, mainMenu, menu items) exists only after
            // this call.
            InitializeComponent();
            tabsHelper = new TabsHelper( this , dockPanel , components ) ;

            // When a removal leaves exactly one content in the dock panel, help is pointed at the
            // default help id because no document tab remains to supply one.
            dockPanel.ContentRemoved += (sender, e) => {
                if ( dockPanel.Contents.Count == 1 ) {
                    string help = "vseo" ;
                    TheApp.Instance.RaiseVSSHelpEvent( help ) ;
                }
            };
            // Each Tag holds the CommandType that miItemGenericCommand_Click and
            // UpdateMenuByEdition read back through NavPanel.GetMenuItemCommandType; items without
            // a tag here, such as miNewProject and miLoadProject, rely on their own click
            // handlers.
            miNewCrawlSession.Tag = CommandType.NewCrawl;
            miCrawlBySitemap.Tag = CommandType.CrawlSitemap ;
            miCrawlUrlList.Tag = CommandType.CrawlList ;
            miMultiCrawl.Tag = CommandType.MultiCrawl;

            miManageSessions.Tag = CommandType.ManageSessions ;
            miViewCrawlSession.Tag = CommandType.ViewSession;
            miViewSiteIndex.Tag = CommandType.ViewIndex ;
            miViewTabular.Tag = CommandType.ViewTabular ;

            miSerpView.Tag = CommandType.ViewSerp ;

            miHtmlSuggestions.Tag = CommandType.HtmlSuggestions ;
            miUrlSuggestions.Tag = CommandType.UrlSuggestions ;
            miGASuggestions.Tag = CommandType.GASuggestions;
            miPerformanceSuggestions.Tag = CommandType.PerfSuggestions ;
            miInternationalSuggestions.Tag = CommandType.InternationalSuggestions ;
            miCustomFilter.Tag = CommandType.FilterCustom ;
            miSeoSuggestions.Tag = CommandType.SeoSuggestions ;
            miSiteStructure.Tag = CommandType.SiteStructure ;
            miSiteResponseTests.Tag = CommandType.SiteResponseTests ;
            miSemanticAnalysis.Tag = CommandType.SemanticAnalysis ;
            miReadability.Tag = CommandType.Readability ;
            miDataExtraction.Tag = CommandType.DataExtraction ;
            miLinksInspection.Tag = CommandType.LinksInspection;
            miImagesInspection.Tag = CommandType.ImagesInspection;

            miViewDomainScreenshots.Tag = CommandType.ScreenshotsByDomain ;
            miViewAllHomePages.Tag = CommandType.ScreenshotsAllHomePages;
            miTakeScreenshotFromUrl.Tag = CommandType.ScreenshotFromUrl;

            miCreateNewSitemap.Tag = CommandType.SitemapCreate ;
            miViewOnlineSitemap.Tag = CommandType.ViewOnlineSitemap ;
            miViewStoredSitemap.Tag = CommandType.ViewStoredSitemap ;
            miSubmitSitemap.Tag = CommandType.SubmitSitemap ;

            miViewOnlineRobotTxt.Tag = CommandType.ViewOnLineRobotsTxt;
            miViewStoredRobotsTxt.Tag = CommandType.ViewStoredRobotsTxt ;
            miCreateNewRobotsTxt.Tag = CommandType.CreateNewRobotsTxt ;

            miPreferences.Tag = CommandType.Preferences;
            miAdministeredSites.Tag = CommandType.AdministeredSites ;

            miViewHelp.Tag = CommandType.ViewHelp ;
            // F1 toggles help through the generic click handler, except that ProcessCmdKey
            // swallows F1 while help is already shown.
            miViewHelp.ShortcutKeys = Keys.F1 ;
            miHomePage.Tag = CommandType.HelpHomePage;
            miGettingStarted.Tag = CommandType.HelpGettingStarted ;
            miVssOnTwitter.Tag = CommandType.HelpVssOnTwitter;
            miVssOnFacebook.Tag = CommandType.HelpVssOnFB;
            miGiveSomeFeedback.Tag = CommandType.SendMessage;
            miCheckForUpdates.Tag = CommandType.CheckForUpdate ;
            miGetProfessionalEdition.Tag = CommandType.PurchaseOnVssCom;
            miRegisterProTrial.Tag = CommandType.RegisterForProTrial ;
            miEnterActivationCode.Tag = CommandType.EnterActivationCode ;
            miAbout.Tag = CommandType.AboutBox ;

            miShowStartPage.Tag = CommandType.StartPage ;
            miExit.Tag = CommandType.ProgramExit ;

            // This tag is never dispatched by the generic handler, because miViewHelpHidden has
            // its own click handler that sends ViewHelp with HelpJustShow set.
            miViewHelpHidden.Tag = CommandType.ViewHelpHidden;

            //--------------------------------------
            // Actions that are required for every edition
            //---------------------------------------
            Action<object, ItemEventArgs<IEditionMediator>> editionChanged = ((sender, e) =>
            {
                // The direct call below passes null args, so the current mediator is taken from
                // the container; later EditionChanged events supply the new mediator in e.Item.
                IEditionMediator mediator = e != null && e.Item != null ? e.Item : IocContainer.GetEditionMediator() ;

                bool isProEd = mediator.EditionEnum == Edition.Professional ;
                // The trial item shows only for the Community edition while advertising is
                // allowed; purchase and activation items hide only for Professional, so any other
                // edition still sees them.
                miRegisterProTrial.Visible = (mediator.EditionEnum == Edition.Community) && TheApp.Instance.AppState.CanAdvertiseProTrial ;
                miGetProfessionalEdition.Visible = miEnterActivationCode.Visible = ! isProEd ;

                // Edition-limited features are disabled rather than hidden, so users still see
                // what a higher edition unlocks.
                miCrawlUrlList.Enabled = mediator.CanCrawlFreeUrlList ;
                miMultiCrawl.Enabled = mediator.CanCrawlMultipleSites ;
                miCrawlBySitemap.Enabled = mediator.CanCrawlSitemap ;
                miUrlSuggestions.Enabled = mediator.CanLaunchUrlSugg ;
                miGASuggestions.Enabled = mediator.CanLaunchGaSugg ;
                miPerformanceSuggestions.Enabled = mediator.CanLaunchPerfSugg ;
                miReadability.Enabled = mediator.CanLaunchReadSugg ;
                miInternationalSuggestions.Enabled = mediator.CanLaunchIntSugg ;
                miCustomFilter.Enabled = mediator.CanUseCustomFilters ;
                miDataExtraction.Enabled = mediator.CanExtractData ;
                miLinksInspection.Enabled = mediator.CanLaunchLinksInspector ;
                miImagesInspection.Enabled = mediator.CanLaunchImagesInspector ;

                //-------------------------------------
                // Title settings
                //-------------------------------------
                string projPrefix = firstLoad ? string.Empty : string.Format( CultureInfo.InvariantCulture,
                                                                              "{0} - " ,
                                                                              TheApp.Instance.AppState.LastProject );
                // With LastProject "Shop" after startup this gives "Shop - " followed by the
                // mediator's product name with edition; on the first call projPrefix is empty and
                // only the product name shows.
                this.Text = string.Format( CultureInfo.InvariantCulture , "{0}{1}" , projPrefix , mediator.ProductNameWithEdition ) ;

                //-------------------------------------
                // Features still not ready will be visible / invisible depending
                // on conf. variable.
                //-------------------------------------
                bool showNonReadyFeatures = mediator.ShowNonReadyFeatures ;
                // Walks the whole menu tree, including items nested in submenus, on every edition
                // change.
                UpdateMenuByEdition( mainMenu.Items , showNonReadyFeatures );
            }  );
            // Later edition changes reuse the same lambda, so menus and title follow a mid-session
            // upgrade or downgrade.
            TheApp.Instance.EditionChanged += new EventHandler<ItemEventArgs<IEditionMediator>>(editionChanged.Invoke);
            // Run once immediately so the menu and title match the current edition before the form
            // is shown.
            editionChanged.Invoke( this , null ) ;
            //-------------------------------------

            //-------------------------------------
            // Language manager
            //-------------------------------------
            ILanguagesProvider provider = null ;
            langMenuItem = new LanguageMenuItem( provider );

            // Index 0 puts the language menu before File in the menu bar.
            mainMenu.Items.Insert( 0 , langMenuItem );
            langMenuItem.LanguageChanged += ( sender , e ) => {
                // Re-selecting the active culture returns early, so the settings file is not
                // rewritten for no change.
                if ( TheApp.Instance.CurrentLanguage == langMenuItem.ChosenCulture ) {
                    return;
                }
                // The app language changes first; if persisting below fails, the new language
                // stays in effect for this session and only the saved preference is lost.
                TheApp.Instance.CurrentLanguage = langMenuItem.ChosenCulture ;

                AppState state = TheApp.Instance.AppState;
                // Any exception from Save is swallowed so a settings write failure never blocks
                // the language switch.
                try {
                    state.Language = langMenuItem.ChosenCulture.Name ;
                    state.Save();
                } catch ( Exception ) {
                    //ignore
                }
                // Help follows the language: sent to it while it runs, kept for its next start.
                MainFormIPCController.Instance.Language( langMenuItem.ChosenCulture.Name ) ;
            } ;
            // Reloads menu texts from this form's resources; layout is suspended on both the form
            // and the menu so the many text changes cause a single relayout.
            TheApp.Instance.LanguageChanged += (sender, e) => {
                ComponentResourceManager rm = new ComponentResourceManager(this.GetType());
                this.SuspendLayout();
                mainMenu.SuspendLayout();
                FormLanguageSwitchSingleton.RefreshMenuLanguage( rm , mainMenu.Items );
                mainMenu.ResumeLayout();
                this.ResumeLayout();
            } ;
            //-------------------------------------

            SafeGui.Init() ;
            // From here on, edition changes include the last project name in the title.
            firstLoad = false;

            Icon = ImgResources.BrameVelChameleon;
            // Keeps the help item's check mark in step with help visibility changed from outside
            // this menu, since CheckOnClick alone would drift from the real state.
            TheApp.Instance.HelpOnLineShown += ( sender , e ) => {
                miViewHelp.Checked = true ;
            };
            TheApp.Instance.HelpOnLineHidden += ( sender , e ) => {
                miViewHelp.Checked = false ;
            } ;

            // Shown fires after the first paint, so controller startup work and the startup help
            // run with the window already visible.
            Shown += MainForm_Shown ;
            // The Edit menu is built by the designer but dropped here, after the initial edition
            // pass; later edition passes and language refreshes never see it.
            mainMenu.Items.Remove( miEdit ) ;

        } //constructor

        private void MainForm_Shown( object sender , EventArgs e ) {
            // The controller runs first; the help window opens afterwards only when the saved
            // setting asks for help at startup.
            controller.MainForm_Shown();

            if ( TheApp.Instance.AppState.ShowHelpAtStartup ) HelpHelper.ShowHelp();
        } //MainForm_Shown

        /// <summary>
        /// this method is executed every time we change the edition.
        /// It hides, or shows, menu items depending if we want to show
        /// features still not ready.
        /// </summary>
        /// <param name="menuItems"></param>
        /// <param name="showNonReadyFeatures">Show or hide menu items for features not completed yet</param>
        private static void UpdateMenuByEdition( ToolStripItemCollection menuItems , bool showNonReadyFeatures ) {
            // Separators and other non-menu items are skipped, but their siblings and the submenus
            // of every menu item are still visited.
            foreach ( var item in menuItems ) {
                var menuItem = item as ToolStripMenuItem ;
                if ( menuItem == null ) continue ;
                CommandType cmdType = NavPanel.GetMenuItemCommandType( menuItem );
                // Only commands listed in NotYetImplementedCommands have their visibility set
                // here; other items keep whatever visibility the edition code above gave them.
                if ( cmdType != CommandType.NullCommand &&
                     Commands.NotYetImplementedCommands.Contains( cmdType ) ) {
                    menuItem.Visible = showNonReadyFeatures ;
                }

                // Recursion happens even when the parent was just hidden, so nested items stay
                // consistent if the parent is shown again later.
                if ( menuItem.HasDropDownItems ) UpdateMenuByEdition( menuItem.DropDownItems , showNonReadyFeatures );
            }

        } //UpdateMenuByEdition

        protected override void OnLoad( EventArgs e ) {
            // Base OnLoad runs first so Load handlers see the form before these subscriptions
            // exist.
            base.OnLoad( e ) ;

            // The handler removes itself on the first idle tick, which makes it a one-shot
            // deferred startup after the message loop is running.
            Application.Idle += Application_Idle ;
            // All commands invoked through the shared bus, from any form or thread, arrive at
            // ProcessCommand via this subscription.
            TheApp.Instance.Commands.CommandInvoked += Commands_CommandInvoked ;
            // Application exceptions raised anywhere are turned into message boxes or edition
            // prompts by AppExceptionRaised.
            TheApp.Instance.AppExceptionRaised += AppExceptionRaised ;
        }

        private void AppExceptionRaised( object snd , ItemEventArgs<ApplicationException> ev ) {
            string msg = ev.Item.Message;
            // The type test is exact, so subclasses of GenericADOException keep their own message;
            // when it matches and has an inner exception, the inner message is shown instead of
            // the wrapper's.
            if ( ev.Item.GetType() == typeof( NHibernate.Exceptions.GenericADOException ) && ev.Item.InnerException != null ) msg = ev.Item.InnerException.Message ;

            // The last open form becomes the owner so the box appears above any modal dialog that
            // raised the problem; with no open forms it stays this window.
            IWin32Window owner = this;
            var forms = Application.OpenForms ;
            if ( forms.Count > 0 ) {
                owner = forms[forms.Count - 1];
            }

            // Edition exceptions never show an error box: they may show an optional notice, then
            // always open the trial or the purchase flow.
            var eex = ev.Item as EditionException ;
            if ( eex != null ) {
                if ( eex.ShowNotAvailableWarning ) {
                    IEditionMediator mediator = IocContainer.GetEditionMediator() ;
                    // The notice names the current edition and the professional edition, both
                    // formatted with the current culture.
                    msg = string.Format( CultureInfo.CurrentCulture , Strings.Edition_FeatureNotAvailable , mediator.Edition , Strings.ProfessionalEdition ) ;
                    TheApp.Instance.ShowMessageBox( () => MessageBox.Show( owner , msg , Strings.MessageTitleInformation , MessageBoxButtons.OK , MessageBoxIcon.Information ) ) ;
                }

                TheApp instance = TheApp.Instance;
                Commands commands = instance.Commands ;
                // The trial registration is offered while advertising it is allowed; otherwise the
                // purchase notice is shown.
                if ( instance.AppState.CanAdvertiseProTrial ) {
                    commands.Invoke( CommandType.RegisterForProTrial );
                } else {
                    commands.Invoke( CommandType.PurchaseOnVssCom );
                }
            } else {
                // Other exceptions get an error box with an OK button; a MessageBoxException
                // replaces the caption and icon, while the button set stays OK.
                var title = Strings.MessageTitleError ;
                var buttons = MessageBoxButtons.OK;
                var icon = MessageBoxIcon.Error ;
                var mex = ev.Item as MessageBoxException ;
                if ( mex != null ) {
                    title = mex.Caption ;
                    icon = CommonUIHelper.GetMessageType( mex.Icon ) ;
                }
                TheApp.Instance.ShowMessageBox( () => MessageBox.Show( owner , msg , title , buttons , icon ) ) ;
            }
        }

        /// <summary>
        /// Stores the form's auto scale factor, then resumes layout.
        /// </summary>
        /// <param name="performLayout"></param>
        public new void ResumeLayout( bool performLayout ) {
            // Captured on every call, including the designer's ResumeLayout(false), so
            // MyAutoScaleFactor holds the factor in force once layout resumes.
            MyAutoScaleFactor = this.AutoScaleFactor ;
            base.ResumeLayout( performLayout ) ;
        }

        /// <summary>
        /// Utility class used to disable/restore navPanel clicks processing.
        /// When it's being constructed the processing of navPanel events goes on,
        /// otherwise navPamel won't react to clicks on it.
        /// </summary>
        private sealed class NavPanelClicksSemaphore : IDisposable {
            /// <summary>
            /// Wraps one project load in a using block: construction turns navPanel clicks off and
            /// Dispose turns them back on.
            /// </summary>
            private NavPanel navPanel ;

            public NavPanelClicksSemaphore( NavPanel navPanel ) {
                this.navPanel = navPanel ;
                // Clicks are ignored from construction until Dispose, so the nav panel can't start
                // commands while the database is being swapped.
                this.navPanel.ProcessClicks = false ;
            }

            public void Dispose() {
                // Dispose sets the flag to true unconditionally, so nested instances would
                // re-enable clicks when the inner one ends.
                navPanel.ProcessClicks = true ;
                GC.SuppressFinalize( this );
            }

        }

        /// <summary>
        /// The system is idle, we can add some controls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_Idle(object sender, EventArgs e)
        {
            // Under Mono, Idle is raised on every thread's message loop (the splash runs one too).
            if ( InvokeRequired ) return ;
            //We must remove this event handler first
            Application.Idle -= Application_Idle ;
            // The handler is removed before this check, so a disposed form skips the setup and is
            // never called again.
            if ( IsDisposed ) return ;

            Image img = null ;

            // One descriptor per top-level menu, in nav panel order; the nav panel builds its
            // panels from these menu items.
            var pnlDescriptors = new List<PanelDescriptor>();
            pnlDescriptors.Add( new PanelDescriptor() {
                MenuItem = miFile , Image = null
            } ) ;
            pnlDescriptors.Add( new PanelDescriptor() {
                MenuItem = miCrawl , Image = null
            } ) ;
            pnlDescriptors.Add( new PanelDescriptor() {
                MenuItem = miViews , Image = null
            } ) ;
            pnlDescriptors.Add( new PanelDescriptor() {
                MenuItem = miSiteAnalysis , Image = null
            } ) ;
            pnlDescriptors.Add( new PanelDescriptor() {
                MenuItem = miSiteMaps , Image = null
            } ); ;
            pnlDescriptors.Add( new PanelDescriptor() {
                MenuItem = miRep , Image = img
            } ) ;
            pnlDescriptors.Add( new PanelDescriptor() {
                MenuItem = miScreenShots , Image = null
            } );
            navPanel.AddPanels( pnlDescriptors );

            // Scales the designer's left dock width with the DPI factor; with DockLeftPortion 200
            // and a width factor of 1.25 the panel becomes 250.
            if ( MyAutoScaleFactor.Width != 1F ) {
                dockPanel.DockLeftPortion *= MyAutoScaleFactor.Width;
            }
            // The nav panel is docked only after scaling, so it opens at the scaled width.
            navPanel.Show( dockPanel , DockState.DockLeft );

            TheApp app = TheApp.Instance;
            //-------------------------------------
            // First thing: check for updates!
            //-------------------------------------
            var lastUpdate = app.LastUpdate;
            // When a downloadable release is known, the update dialog is shown and the application
            // then shuts down whatever the user chose, so no project is loaded.
            if ( lastUpdate != null && lastUpdate.IsReleaseDownloadable ) {
                using ( var fachd = new CheckForUpdatesForm() ) {
                    fachd.Controller.LastUpdate = lastUpdate ;
                    fachd.ShowDialog( this );
                }
                // The form is closed and the splash removed before Application.Exit, and the
                // return stops the rest of startup.
                Close();
                SplashController.CloseForm();
                Application.Exit();
                return ;
            }

            AppState state = app.AppState;
            //-------------------------------------
            // Ads for professional edition and, if needed, 
            // launch pro trial registration
            //-------------------------------------
            ProPaidSubscription subsc = state.Subscription;
            // A missing subscription counts as Community, so first runs also see the trial or
            // purchase prompt.
            if ( subsc == null || subsc.Edition == Edition.Community ) {
                if ( state.CanAdvertiseProTrial ) {
                    TheApp.Instance.Commands.Invoke( CommandType.RegisterForProTrial );
                } else {
                    TheApp.Instance.Commands.Invoke( CommandType.PurchaseOnVssCom );
                }
            }
            //-------------------------------------

            LoadProjectUI( StartProjectFormController.StartMode.InferAtStartup );
            // LoadProjectUI closes this form when the user cancels the startup chooser, so nothing
            // else may run once the form is disposed.
            if ( IsDisposed ) return;
            // The start page opens only after a project is loaded, so its content reflects that
            // project.
            if ( state.OpenStartPage ) app.Commands.Invoke( CommandType.StartPage );
            // Nav panel clicks start working only here, after the whole startup sequence has
            // finished.
            navPanel.ProcessClicks = true;
        }

        /// <summary>
        /// Create or re-create project UI.
        /// </summary>
        /// <param name="startMode"></param>
        /// <returns></returns>
        /// <exception cref="ApplicationException"></exception>
        private bool LoadProjectUI( StartProjectFormController.StartMode startMode , string forcedPrj = null ) {
            //---------------------------------------
            // If project is changed let's checks if some tab
            // is preventing from this
            //---------------------------------------
            if ( StartProjectFormController.StartMode.InferAtStartup != startMode ) {
                // Outside startup, every document that can't close plainly is activated and asked
                // through its runnable whether it may go; one refusal aborts the change and
                // returns false before anything else is touched.
                foreach ( IDockContent doc in dockPanel.Documents ) {
                    //Has this tab content a safe way to be closed?
                    MyDockableDoc mdoc  = doc as MyDockableDoc ;
                    if ( mdoc == null ) {
                        continue ;
                    }
                    if ( mdoc.CanClose ) {
                        continue ;
                    } 
                    // The tab is brought to the front so the user can see which view is asking
                    // before answering.
                    if ( ! mdoc.IsActivated ) mdoc.Activate();

                    IRunnable run = mdoc.GetRunnable() ;
                    // Documents without a runnable can't object and are skipped.
                    if ( run == null ) continue ;
                    bool can = run.AfterUserInteractionCanIBeClosed();
                    if ( ! can ) return false;
                }
            }

            // The project name is chosen in this order: a forced name wins; at startup, the last
            // project if reopening is enabled, a name is stored and ProjectsManager.Exists() is
            // true; at startup with no stored name, the default first-project name; in every other
            // case it stays null and the chooser is shown.
            DBBuilder dbHelper = TheApp.Instance.TheDbBuilder ;
            string prjName = null;
            if ( forcedPrj != null ) prjName = forcedPrj ;
            else if ( StartProjectFormController.StartMode.InferAtStartup == startMode &&
                      TheApp.Instance.AppState.OpenLastProject &&
                      ! string.IsNullOrEmpty( TheApp.Instance.AppState.LastProject ) &&
                      dbHelper.ProjectsManager.Exists() )
                prjName = TheApp.Instance.AppState.LastProject ;
            else if ( StartProjectFormController.StartMode.InferAtStartup == startMode &&
                      string.IsNullOrEmpty( TheApp.Instance.AppState.LastProject ) )
                prjName = Strings.StartProjectMyFirstProject ;
            //-------------------------------------
            // Loop until the DB is properly loaded
            //-------------------------------------
            Form fp = this;
            // The loop repeats until a database opens; every failure path below clears prjName so
            // the next pass shows the chooser again.
            bool ok = false;
            do {
                // The chooser's controller gets the start mode and a file-system name helper, and
                // its ProjectName becomes the candidate name after the dialog closes.
                if ( string.IsNullOrEmpty( prjName ) ) {
                    DialogResult dr = DialogResult.OK;
                    using ( var chooser = new StartProjectForm() ) {
                        var ctrl = new StartProjectFormController( chooser );
                        ctrl.FsNameHelper = IocContainer.GetFileSystemNameHelper() ;
                        ctrl.StartAs = startMode;
                        dr = chooser.ShowDialog( fp );
                        prjName = ctrl.ProjectName;
                    }
                    // Cancelling the startup chooser shuts down the application; cancelling during
                    // a later change just returns false and keeps the current project.
                    if ( dr == DialogResult.Cancel ) {
                        if ( startMode == StartProjectFormController.StartMode.InferAtStartup ) {
                            Close();
                            SplashController.CloseForm();
                            Application.Exit();
                        }
                        return false;
                    }
                }
                // A dialog that returned OK without a name ends the load with an
                // ApplicationException rather than looping.
                if ( string.IsNullOrEmpty( prjName ) )
                    throw new ApplicationException( Strings.AppExceptionProjectNameNotChosen );

                // Nav panel clicks stay off for the whole load, and the using block turns them
                // back on even if the load throws.
                using ( new NavPanelClicksSemaphore( navPanel ) ) {
                    ok = LoadPrjWithSplash( dbHelper, prjName , false );
                }

                // A failed first load is treated as an incompatible project version: Yes retries
                // with forceUpdate true, anything else clears the name so the chooser appears
                // again.
                if ( ! ok ) {
                    var dialogResult = DialogResult.None ;
                    string msg1 = string.Format( Strings.MessageBodyIncompatibleProjectVersion , prjName ) + Environment.NewLine + Environment.NewLine + Strings.MessageBodyIncompatiblePrjDoYouWantToUpd ;
                    TheApp.Instance.ShowMessageBox( () => dialogResult = MessageBox.Show( this , msg1 , Strings.MessageTitleSorry , MessageBoxButtons.YesNo , MessageBoxIcon.Warning ) ) ;
                    if ( DialogResult.Yes != dialogResult ) prjName = null;
                    else {
                        using ( new NavPanelClicksSemaphore( navPanel ) ) {
                            ok = LoadPrjWithSplash( dbHelper , prjName , true );
                        }
                        // If the forced update also fails, an error is shown and the name is
                        // cleared, which brings the user back to the chooser.
                        if ( ! ok ) {
                            string msg2 = string.Format( Strings.MessageBodyIncompatibleProjectVersion , prjName ) + Environment.NewLine + Environment.NewLine + Strings.MessageBodyIncompatiblePrjUpdFailed ;
                            TheApp.Instance.ShowMessageBox( () => MessageBox.Show( this , msg2 , Strings.MessageTitleSorry , MessageBoxButtons.OK , MessageBoxIcon.Error ) ) ;
                            prjName = null ;
                        } else {
                            // After a successful update, the matching project's LastModified is
                            // set to now; names compare case-insensitively, and SingleOrDefault
                            // throws if two projects match that way.
                            var prjSel = TheApp.Instance.Projects.SingleOrDefault( p => string.Compare( p.Name , prjName , StringComparison.InvariantCultureIgnoreCase ) == 0 ) ;
                            if ( prjSel != null ) {
                                prjSel.LastModified = DateTime.Now ;
                            }
                        }
                    }
                }

                // Only a successful load is remembered, so a failed or cancelled attempt never
                // overwrites the stored last project.
                if ( ok ) {
                    //Remember project name in persistent settings
                    TheApp.Instance.AppState.LastProject = prjName ;
                    TheApp.Instance.AppState.Save();
                }

            } while ( ! ok ); //do

            if ( StartProjectFormController.StartMode.InferAtStartup != startMode ) {
                //close previous window tabs that can't survive the project change
                Stack<IDockContent> toClose = new Stack<IDockContent>();
                // Documents are copied to a stack first because closing a tab changes
                // dockPanel.Documents, which can't change while it is being enumerated.
                foreach ( IDockContent doc in dockPanel.Documents ) toClose.Push( doc ) ;

                while ( toClose.Count > 0 ) {
                    IDockContent d = toClose.Pop();
                    MyDockableDoc mdoc = d as MyDockableDoc ;
                    // Tabs that declare they can survive a project change stay open; every other
                    // document, including non-MyDockableDoc content, is closed.
                    if ( mdoc != null && mdoc.CanSurvivePrjChange ) continue ;
                    d.DockHandler.Close();
                }
                // Application-wide state is reinitialised only after a project change, never at
                // startup.
                TheApp.Instance.ReInitAll() ;
            }

            // The title is recomputed after every successful load, whether at startup or later.
            controller.ComputeAndSetUITitle() ;
            return true;
        } //LoadProjectUI

        void IMainFormView.SetTitle( string title ) {
            // SafeGui sets the text, so this view method can be called from the controller on any
            // thread.
            SafeGui.SetText( this , title );
        }

        /// <summary>
        /// Shows the splash, pumps messages and polls every 500 ms until Splash.Instance exists,
        /// links the splash view and controller, then runs db.Init with progress handlers attached;
        /// the finally block always detaches the handlers and closes the splash, even when Init
        /// throws and the exception propagates.
        /// </summary>
        private static bool LoadPrjWithSplash( DBBuilder db , string prjName , bool forceUpdate ) {
            bool ok ;
            try {
                Splash.ShowSplashScreen();
                System.Windows.Forms.Application.DoEvents() ;
                while ( Splash.Instance == null ) Thread.Sleep( 500 ) ;
                Splash.Instance.Controller = SplashController.Instance ;
                SplashController.Instance.View = Splash.Instance ;
                SplashController.Instance.Splash_Load(true);

                // Unregistering first means a handler left attached by an earlier call is not
                // attached a second time.
                UnRegisterProjectEvents(db);
                RegisterProjectEvents(db);
                // The result is returned to LoadProjectUI, where false starts the
                // update-or-choose-again path.
                ok = db.Init( prjName , forceUpdate );

            } finally {
                UnRegisterProjectEvents(db);
                SplashController.CloseForm();
            }
            return ok;
        }

        /// <summary>
        /// Each phase start writes a message to the splash and each phase end clears it, so the
        /// splash shows only the step in progress.
        /// </summary>
        private static void RegisterProjectEvents( DBBuilder db ) {
            db.ProjectLoading += db_ProjectLoading ;
            db.ProjectLoaded += db_ProjectLoaded ;
            db.ProjectUpdating += db_ProjectUpdating ;
            db.ProjectUpdated += db_ProjectUpdated ;

            db.ProjectBackingUp += db_ProjectBackingUp ;
            db.ProjectBackedUp += db_ProjectBackedUp ;

            db.ProjectCreating += db_ProjectCreating ;
            db.ProjectCreated += db_ProjectCreated ;
        }
        private static void UnRegisterProjectEvents( DBBuilder db ) {
            db.ProjectLoading -= db_ProjectLoading ;
            db.ProjectLoaded -= db_ProjectLoaded ;
            db.ProjectUpdating -= db_ProjectUpdating ;
            db.ProjectUpdated -= db_ProjectUpdated ;

            db.ProjectBackingUp -= db_ProjectBackingUp ;
            db.ProjectBackedUp -= db_ProjectBackedUp ;

            db.ProjectCreating -= db_ProjectCreating ;
            db.ProjectCreated -= db_ProjectCreated ;
        }

        private static void db_ProjectCreating( object sender , EventArgs e ) {
            SplashController.Instance.SetFeedback( Strings.SplashCreatingProject ) ;
        }
        private static void db_ProjectCreated( object sender , EventArgs e ) {
            SplashController.Instance.SetFeedback( string.Empty ) ;
        }
        private static void db_ProjectBackingUp( object sender , EventArgs e ) {
            SplashController.Instance.SetFeedback( Strings.SplashBackingUpProject ) ;
        }
        private static void db_ProjectBackedUp( object sender , EventArgs e ) {
            SplashController.Instance.SetFeedback( string.Empty ) ;
        }
        private static void db_ProjectLoading( object sender , EventArgs e ) {
            SplashController.Instance.SetFeedback( Strings.SplashLoadingProject ) ;
        }
        private static void db_ProjectLoaded( object sender , EventArgs e ) {
            SplashController.Instance.SetFeedback( string.Empty ) ;
        }
        private static void db_ProjectUpdating( object sender , EventArgs e ) {
            SplashController.Instance.SetFeedback( Strings.SplashUpdatingProject ) ;
        }
        private static void db_ProjectUpdated( object sender , EventArgs e ) {
            SplashController.Instance.SetFeedback( string.Empty ) ;
        }

        private void Commands_CommandInvoked( object sender , CommandEventArgs e ) {
            // Commands raised through the shared bus and nav panel clicks take the same path into
            // ProcessCommand.
            ProcessCommand( e );

        } //Commands_CommandInvoked

        private void navPanel_CmdClicked( object sender , CommandEventArgs e ) {
            ProcessCommand( e );
        }

        private delegate void ProcessCommandDelegate( CommandEventArgs e ) ;
        /// <summary>
        /// Runs on the UI thread: a call from another thread is re-sent through Invoke, which
        /// blocks the caller until the command has been handled.
        /// </summary>
        private void ProcessCommand( CommandEventArgs e ) {
            // A null argument is ignored on both the calling thread and the UI thread.
            if ( e == null ) return;
            if ( this.InvokeRequired ) {
                ProcessCommandDelegate cmdDelegate = new ProcessCommandDelegate( ProcessCommand );
                this.Invoke( cmdDelegate , new object[] { e } );
                return;
            }

            switch ( e.CommandType ) {
                // CrawlAgain is redirected by the session's crawl type: single-site index crawls
                // reuse the NewCrawl branch and both sitemap types reuse CrawlSitemap; any other
                // type or a missing session sends NotImplemented, which has no case and reaches
                // the default warning.
                case CommandType.CrawlAgain:
                    if ( e.CrawlingSession != null ) {
                        //il crawlAgain è stato sostituito dal newCrawl.
                        if ( e.CrawlingSession.CrawlType == EnumCrawlType.SingleSiteIndex ) {
                            // goto keeps e.CommandType unchanged, so CreateTab below receives
                            // CrawlAgain rather than NewCrawl.
                            goto case CommandType.NewCrawl ;
                        } else if (
                            e.CrawlingSession.CrawlType == EnumCrawlType.SitemapSubmitted ||
                            e.CrawlingSession.CrawlType == EnumCrawlType.SitemapNotSubmitted ) {
                            goto case CommandType.CrawlSitemap ;
                        }
                    }
                    TheApp.Instance.Commands.Invoke( CommandType.NotImplemented ) ;
                    break;

                case CommandType.NewCrawl:
                    // A session passed in prefills the dialog only when it was a single-site index
                    // crawl; otherwise the dialog opens empty.
                    CrawlingSessionParameters cri = null ;
                    //simulo il crawlAgain con il newCrawl
                    if ( e.CrawlingSession != null ) cri = CrawlingSessionParameters.CreateFromCrawlSession( e.CrawlingSession ) ;

                    DialogResult dr = DialogResult.Cancel ;
                    using ( var samf = new NewCrawlForm() ) {
                        NewCrawlFormController nc = new NewCrawlFormController( samf ) ;
                        if ( cri != null && cri.CrawlType == EnumCrawlType.SingleSiteIndex ) {
                            nc.SetCrawlParameters( cri ) ;
                        }

                        dr = samf.ShowDialog( this ) ;
                        if ( dr == DialogResult.OK ) {
                            cri = nc.GetCrawlParameters() ;
                        }
                    }
                    // A tab is created only for OK with parameters; cancelling points help back at
                    // the active document, or the default id when no document is active.
                    if ( dr == DialogResult.OK && cri != null ) {
                        tabsHelper.CreateTab( e.CommandType , cri ) ;
                    } else {
                        string help = dockPanel.ActiveDocument != null ? 
                            ( (MyDockableDoc)dockPanel.ActiveDocument )
                                .VSSHelpId :
                            "vseo" ;
                        TheApp.Instance.RaiseVSSHelpEvent( help ) ;
                    }
                    break;
                case CommandType.CrawlSitemap:
                    CrawlingSessionParameters cra = null ;
                    //simulo il crawlAgain con il newCrawl
                    if ( e.CrawlingSession != null ) cra = CrawlingSessionParameters.CreateFromCrawlSession( e.CrawlingSession ) ;

                    DialogResult drs = DialogResult.Cancel ;
                    using ( var forma = new CrawlSitemapForm() ) {
                        // Parameters from a session prefill the dialog only for the two sitemap
                        // crawl types.
                        CrawlSitemapFormController sitemapController = forma.Controller ;
                        //simulo il crawlAgain con il newCrawl
                        if ( cra != null &&
                             ( cra.CrawlType == EnumCrawlType.SitemapSubmitted ||
                               cra.CrawlType == EnumCrawlType.SitemapNotSubmitted ) ) sitemapController.SetCrawlParameters( cra ) ;

                        drs = forma.ShowDialog( this ) ;
                        if ( drs == DialogResult.OK ) cra = sitemapController.GetCrawlParameters() ;
                    }
                    // As for a new crawl, a tab opens only for OK with parameters; otherwise help
                    // returns to the active panel.
                    if ( drs == DialogResult.OK && cra != null ) {
                        tabsHelper.CreateTab( e.CommandType , cra ) ;
                    } else {
                        RaiseVSSHelpEventForActivePanel() ;
                    }
                    break;
                case CommandType.CrawlList:
                    CrawlingSessionParameters crl = null;
                    DialogResult drl = DialogResult.Cancel ;
                    using ( var clf = new CrawlListForm() ) {
                        drl = clf.ShowDialog( this ) ;
                        if ( drl == DialogResult.OK ) crl = clf.GetCrawlParameters();
                    }
                    // URL-list crawls never prefill from a session; a cancelled dialog only
                    // updates help.
                    if ( drl == DialogResult.OK && crl != null ) {
                        tabsHelper.CreateTab( e.CommandType , crl ) ;
                    } else {
                        string help = dockPanel.ActiveDocument != null ? ( (MyDockableDoc)dockPanel.ActiveDocument ).VSSHelpId : "vseo";
                        TheApp.Instance.RaiseVSSHelpEvent( help ) ;
                    }
                    break;
                case CommandType.MultiCrawl:
                    List<CrawlingSessionParameters> cr = null;
                    using ( CrawlMultiForm mcf = new CrawlMultiForm() ) {
                        DialogResult drm = mcf.ShowDialog( this ) ;
                        // Cancelling returns from ProcessCommand at once, after pointing help back
                        // at the active document.
                        if ( drm != DialogResult.OK ) {
                            string help = dockPanel.ActiveDocument != null ? ( (MyDockableDoc)dockPanel.ActiveDocument ).VSSHelpId : "vseo";
                            TheApp.Instance.RaiseVSSHelpEvent( help ) ;
                            return;
                        }
                        cr = mcf.Result ;
                    }
                    // One crawl tab opens for each parameter set returned by the dialog, in the
                    // order the dialog gives them.
                    foreach ( CrawlingSessionParameters p in cr ) {
                        tabsHelper.CreateTab( e.CommandType , p ) ;
                    }
                    break ;
                case CommandType.ViewSession:
                    // Session-based views use the session passed in, or ask the user through
                    // PickASession; a null result from the picker means the user cancelled and
                    // nothing opens.
                    CrawlingSession s = e.CrawlingSession ;
                    if ( s == null ) s = PickASession() ;
                    // CreateOrSelectTab reuses an existing tab for the same command and data
                    // instead of opening a duplicate.
                    if ( s != null ) tabsHelper.CreateOrSelectTab( e.CommandType , s );
                    break;

                case CommandType.ViewIndex:
                    CrawlingSession ss = e.CrawlingSession;
                    if ( ss == null ) ss = PickASession();
                    if ( ss != null ) tabsHelper.CreateOrSelectTab( e.CommandType , ss ) ;
                    break ;

                case CommandType.ViewTabular:
                    CrawlingSession cs = e.CrawlingSession ;
                    if ( cs == null ) cs = PickASession() ;
                    if ( cs != null ) {
                        // The tabular view also receives the filter text, page figures and custom
                        // filter carried by the command, wrapped with the session in one holder.
                        CrawlingSessionHolder holder = new CrawlingSessionHolder {
                            CrawlingSession = cs,
                            FilterText = e.FilterText,
                            CrawledPages = e.CrawledPages,
                            TotPages = e.TotPages,
                            CustomFilter = e.CustomFilter
                        }; 
                        tabsHelper.CreateOrSelectTab( e.CommandType , holder );
                    }
                    break ;
                case CommandType.ManageSessions:
                    // This view needs no session, so it is opened with null data.
                    tabsHelper.CreateOrSelectTab( e.CommandType , null );
                    break;
                case CommandType.ViewStoredRobotsTxt:
                    cs = e.CrawlingSession ;
                    if ( cs == null ) cs = PickASession();
                    if ( cs != null ) tabsHelper.CreateOrSelectTab( e.CommandType , cs ) ;
                    break ;
                case CommandType.HtmlSuggestions:
                    cs = e.CrawlingSession;
                    if ( cs == null ) cs = PickASession();
                    if ( cs != null ) tabsHelper.CreateOrSelectTab( e.CommandType , cs );
                    break;
                case CommandType.UrlSuggestions:
                    cs = e.CrawlingSession ;
                    if ( cs == null ) cs = PickASession();
                    if ( cs != null ) tabsHelper.CreateOrSelectTab( e.CommandType , cs ) ;
                    break ;

                case CommandType.GASuggestions:
                    cs = e.CrawlingSession ;
                    if ( cs == null ) cs = PickASession() ;
                    if ( cs != null ) {
                        tabsHelper.CreateOrSelectTab( e.CommandType , cs ) ;
                    }
                    break ;
                case CommandType.PerfSuggestions:
                case CommandType.InternationalSuggestions:
                    cs = e.CrawlingSession;
                    if ( cs == null ) cs = PickASession();
                    if ( cs != null ) {
                        tabsHelper.CreateOrSelectTab( e.CommandType , cs );
                    }
                    break;
                case CommandType.FilterCustom:
                    // A command that carries a filter (find pages linking to a URL) opens the tabular
                    // view of its session filtered by it, as the custom filter editor's Apply does.
                    if ( e.CustomFilter != null ) TheApp.Instance.Commands.Invoke( CommandType.ViewTabular , e.CrawlingSession , null , e.StartMode , null , null , null , -1 , e.CustomFilter ) ;
                    else tabsHelper.CreateOrSelectTab( e.CommandType , null ) ;
                    break;
                //--------------------------------
                case CommandType.DataExtraction:
                    // Data extraction always opens a new tab with CreateTab, while most other
                    // session views reuse an existing one.
                    cs = e.CrawlingSession ;
                    if ( cs == null ) cs = PickASession() ;
                    if ( cs != null ) tabsHelper.CreateTab( e.CommandType , cs ) ;
                    break ;

                case CommandType.LinksInspection:
                    IEditionMediator mediator = IocContainer.GetEditionMediator();

                    // An edition without the links inspector raises an EditionException carrying
                    // this command through CommonUIHelper.
                    if ( ! mediator.CanLaunchLinksInspector ) {
                        TheApp.Instance.CommonUIHelper.FireApplicationException(
                            new EditionException() {
                                Command = e.CommandType
                            } );
                    }

                    cs = e.CrawlingSession ;
                    if ( cs == null ) cs = PickASession() ;
                    if ( cs != null ) {
                        // The start data pairs the chosen session with the link finder options
                        // carried by the command.
                        BrameVel.BL.Links.LinkInspectorStartData data = new BrameVel.BL.Links.LinkInspectorStartData( cs , e.LinkFinderOptions );
                        tabsHelper.CreateTab( e.CommandType , data ) ;
                    }
                    break ;

                case CommandType.ImagesInspection:
                    mediator = IocContainer.GetEditionMediator() ;
                    // Same edition check as for links, using the images inspector capability.
                    if ( ! mediator.CanLaunchImagesInspector ) {
                        TheApp.Instance.CommonUIHelper.FireApplicationException(
                            new EditionException() {
                                Command = e.CommandType
                            } );
                    }

                    cs = e.CrawlingSession;
                    if ( cs == null ) cs = PickASession();
                    if ( cs != null ) {
                        tabsHelper.CreateOrSelectTab( e.CommandType , cs );
                    }
                    break ;

                case CommandType.Readability:
                    cs = e.CrawlingSession;
                    if ( cs == null ) cs = PickASession();
                    // Readability, like data extraction, opens a fresh tab on each request.
                    if ( cs != null ) tabsHelper.CreateTab( e.CommandType , cs ) ;
                    break;
                //-----------------------     
                case CommandType.ScreenshotsBySession:
                    cs = e.CrawlingSession;
                    if ( cs == null ) cs = PickASession();
                    // A fresh screenshot tab opens for the chosen session each time.
                    if ( cs != null ) tabsHelper.CreateTab( e.CommandType , cs );
                    break;

                //SCREENSHOTS BY DOMAIN

                case CommandType.ScreenshotsByDomain:
                    WebDomainAuthority webDomainAuthority = null;
                    WebDomain selectedDomain = null;
                    using ( DomainPicker domainForm = new DomainPicker() ) {
                        DialogResult domainFormResult = domainForm.ShowDialog( this ) ;
                        // Cancelling the domain picker returns from ProcessCommand without opening
                        // a tab.
                        if ( domainFormResult != DialogResult.OK ) return ;

                        webDomainAuthority = domainForm.SelectedAuthority;
                        selectedDomain = domainForm.SelectedDomain ;
                    }
                    ScreenshotsGroupData scrgd = new ScreenshotsGroupData();
                    // An authority choice takes precedence over a single domain; when the picker
                    // returns neither, the group data keeps its default group and the tab still
                    // opens.
                    if ( webDomainAuthority != null ) {
                        scrgd.ScreenshotGroup = ScreenshotGroup.Authority;
                        scrgd.Authority = webDomainAuthority;
                    } else if ( selectedDomain != null ) {
                        scrgd.ScreenshotGroup = ScreenshotGroup.Domain;
                        scrgd.Domain = selectedDomain;
                    }

                    tabsHelper.CreateTab( e.CommandType , scrgd ) ;
                    break;
                case CommandType.ScreenshotsByPage:
                    // The page comes from the command itself, so no picker is shown and a new tab
                    // opens each time.
                    scrgd = new ScreenshotsGroupData();
                    scrgd.ScreenshotGroup = ScreenshotGroup.Page ;
                    scrgd.CrawledPage = e.CrawledPage;
                    tabsHelper.CreateTab( e.CommandType , scrgd ) ;
                    break;
                case CommandType.ScreenshotsAllHomePages:
                    scrgd = new ScreenshotsGroupData();
                    scrgd.ScreenshotGroup = ScreenshotGroup.AllHomePages ;
                    // There is one all-home-pages view, so an existing tab is selected instead of
                    // opening another.
                    tabsHelper.CreateOrSelectTab( e.CommandType , scrgd ) ;
                    break;
                case CommandType.ScreenshotFromUrl:
                    Uri url = null ;
                    using ( InsertUrlDialog urlDialog = new InsertUrlDialog() ) {
                        // Cancelling the URL dialog, or OK with no valid Uri, returns without
                        // opening the shot taker.
                        if ( DialogResult.OK != urlDialog.ShowDialog( this ) ) return ;
                        url = urlDialog.Uri;
                    }

                    if ( url == null ) return ;

                    // The screenshot is taken in a modal dialog and no tab is created.
                    using ( ShotTakerDialog td = new ShotTakerDialog() ) {
                        td.SetUri( url );
                        td.ShowDialog( this );
                    }
                    break ;

                case CommandType.SitemapCreate:
                    cs = e.CrawlingSession ;
                    if ( cs == null ) cs = PickASession();
                    if ( cs != null ) tabsHelper.CreateOrSelectTab( e.CommandType , cs ) ;
                    break;
                case CommandType.StartPage:
                    tabsHelper.CreateOrSelectTab( e.CommandType , null ) ;
                    break;

                case CommandType.Lab:
                    tabsHelper.CreateTab( e.CommandType , null ) ;
                    break;

                //----------------------------------------
                // PROJECT HANDLING
                //----------------------------------------
                case CommandType.NewProject:
                    // The result is ignored here; LoadProject instead reports a cancelled or
                    // refused change back to the invoker through e.Failed.
                    LoadProjectUI( e.StartMode ) ;
                    break ;

                case CommandType.LoadProject:
                    var res = LoadProjectUI( e.StartMode , e.ForcedProject ) ;
                    e.Failed = ! res ;
                    break ;

                case CommandType.ProgramExit:
                    // Closing goes through OnFormClosing, which may wait for pending saves before
                    // the window actually closes.
                    Close();
                    break;

                //----------------------------------------
                // OPTIONS DIALOG
                //----------------------------------------
                case CommandType.Preferences:
                    // The dialog opens on the options page named by the command; help is refreshed
                    // once it closes.
                    OptionsDialogController.PnlForms pnlForm = e.InitialOptionsForm;
                    using ( var od = new OptionsDialog() ) {
                        od.InitialForm = pnlForm ;
                        od.ShowDialog( this );
                        RaiseVSSHelpEventForActivePanel() ;
                    }
                    break;
                //----------------------------------------
                // VERIFIED SITES
                //----------------------------------------
                case CommandType.AdministeredSites:
                    using ( AdministeredSitesForm asf = new AdministeredSitesForm() ) {
                        asf.ShowDialog( this );
                        // Help is pointed back at the active document after the modal dialog
                        // closes.
                        RaiseVSSHelpEventForActivePanel() ;
                    }
                    break;
                //----------------------------------------
                // FEEDBACK
                //----------------------------------------
                case CommandType.SendMessage:
                    using ( var sgff = new GiveFeedbackForm() ) {
                        sgff.ShowDialog( this ) ;
                    }
                    break ;
                //----------------------------------------
                // ACTIVATION CODE
                //----------------------------------------
                case CommandType.PurchaseOnVssCom:
                    // ReSharper disable once UseObjectOrCollectionInitializer
                    using ( var frm = new RedirectionOnVssComNoticeForm() ) {
                        // Only OK on the notice continues; any other result returns without
                        // opening the browser.
                        DialogResult frmResult =  frm.ShowDialog( this ) ;
                        if ( frmResult != DialogResult.OK ) {
                            return ;
                        }
                    }
                    // The purchase page address gets "/" and the hardware signature appended
                    // before it is opened with this window's handle.
                    BrowserLauncher.Start( SiteURL.GetPageUrl( SiteURL.SitePage.Purchase ) + "/" + HWHelper.GetHWSignature() , Handle ) ;
                    break ;
                case CommandType.EnterActivationCode:
                    using ( var acForm = new ActivationCodeForm() ) {
                        acForm.ShowDialog( this );
                    }
                    break;
                case CommandType.RegisterForProTrial:
                    // ReSharper disable once UseObjectOrCollectionInitializer
                    if ( TheApp.Instance.AppState.CanAdvertiseProTrial ) {
                        using ( var prform = new ProTrialRegistrationForm() ) {
                            prform.ShowDialog( this );
                        }
                    }
                    break ;

                //--------------------------------
                case CommandType.CheckForUpdate:
                    using ( var cfrm = new CheckForUpdatesForm() ) {
                        cfrm.ShowDialog( this );
                    }
                    break;
                //--------------------------------
                case CommandType.AboutBox:
                    using ( var abform = new AboutBox() ) {
                        // The controller is wired to the form before it is shown.
                        AboutBoxController abcntrl = new AboutBoxController( abform );
                        abform.ShowDialog( this );
                    }
                    break;
                //--------------------------------
                case CommandType.HelpHomePage:
                    // Site pages opened from the menu are tagged with the main-menu campaign tag.
                    BrowserLauncher.LaunchTaggedUrl( SiteURL.GetPageUrl( SiteURL.SitePage.HomePage ) ,
                                                     CampaignTag.MainMenu , Handle );
                    break;

                case CommandType.HelpGettingStarted:
                    BrowserLauncher.LaunchTaggedUrl( SiteURL.GetPageUrl( SiteURL.SitePage.GettingStarted ) ,
                                                     CampaignTag.MainMenu , Handle );
                    break;

                case CommandType.HelpVssOnTwitter:
                    BrowserLauncher.Start( "https://twitter.com/example_app" , Handle ) ;
                    break;

                case CommandType.HelpVssOnFB:
                    BrowserLauncher.Start( SiteURL.GetLocalizedFacebookPageUrl() , Handle ) ;
                    break ;

                case CommandType.ShowTeaser:
                    TeaserCommandOption teaserOptions = e.TeaserOptions;

                    // Follows the same steps as an EditionException in AppExceptionRaised, but the
                    // notice is owned by this window rather than the last open form.
                    if ( teaserOptions.ShowNotAvailableWarning ) {
                        IEditionMediator tmpMediator = IocContainer.GetEditionMediator() ;
                        string msg = string.Format( CultureInfo.CurrentCulture , Strings.Edition_FeatureNotAvailable , tmpMediator.Edition , Strings.ProfessionalEdition );
                        TheApp.Instance.ShowMessageBox( () => MessageBox.Show( this , msg , Strings.MessageTitleInformation , MessageBoxButtons.OK , MessageBoxIcon.Information ) ) ;
                    }

                    TheApp instance = TheApp.Instance;
                    Commands commands = instance.Commands ;
                    // As in AppExceptionRaised, the trial is offered while advertising is allowed,
                    // otherwise the purchase notice.
                    if ( instance.AppState.CanAdvertiseProTrial ) {
                        TheApp.Instance.Commands.Invoke( CommandType.RegisterForProTrial );
                    } else {
                        TheApp.Instance.Commands.Invoke( CommandType.PurchaseOnVssCom );
                    }


                    break;
                case CommandType.ViewHelp:
                    // A plain ViewHelp toggles help off when it is shown; with HelpJustShow, as
                    // sent by the hidden help item, it only ever shows help and never hides it.
                    if ( MainFormIPCController.Instance.IsHelpOn() ) {
                        if ( ! e.HelpJustShow ) HelpHelper.HideHelp() ;
                    } else {
                        HelpHelper.ShowHelp();
                    }
                    break;

                //--------------------------------
                default:
                    // Reached by every command without a case, including several tagged menu items
                    // such as the SERP view, site structure and the sitemap and robots views other
                    // than creation.
                    TheApp.Instance.ShowMessageBox( () => MessageBox.Show( this , Strings.MessageBodyFeatureNotImplemented , Strings.MessageTitleSorry , MessageBoxButtons.OK, MessageBoxIcon.Warning ) ) ;
                    break;
            }
        } //ProcessCommand

        private void RaiseVSSHelpEventForActivePanel() {
            // Falls back to the default help id when no document is active.
            string help = dockPanel.ActiveDocument != null ? ( (MyDockableDoc)dockPanel.ActiveDocument ).VSSHelpId : "vseo" ;
            TheApp.Instance.RaiseVSSHelpEvent( help ) ;
        }

        /// <summary>
        /// Pick a session.
        /// </summary>
        /// <returns></returns>
        private CrawlingSession PickASession() {
            // The parameterless overload uses this form as the owner of any dialog it shows.
            return PickASession( this ) ;
        } //PickASession

        private static CrawlingSession PickASession( IWin32Window owner ) {
            // The session list is copied before counting, so the checks below work on one
            // snapshot.
            List<CrawlingSession> sesses = new List<CrawlingSession>( TheApp.Instance.Sessions );
            // With exactly one session it is returned without asking.
            if ( sesses.Count == 1 ) return sesses[0];

            // With no sessions, accepting the dialog invokes NewCrawl, but this call still returns
            // null, so the command that asked for a session opens nothing.
            if ( sesses.Count == 0 ) {
                DialogResult dwr ;
                using ( var frm = new NoSessionsDialog() ) {
                    dwr = frm.ShowDialog( owner );
                }
                if ( dwr == DialogResult.OK ) {
                    TheApp.Instance.Commands.Invoke( CommandType.NewCrawl );
                }
                return null;
            }

            CrawlingSession res = null;
            // With two or more sessions the picker decides; a cancelled picker returns null.
            using ( var spicker = new SessionPicker() ) {
                var spickerController = new SessionPickerController( spicker );
                spickerController.SetSessionList( sesses );
                DialogResult dr = spicker.ShowDialog( owner );
                if ( dr == DialogResult.OK ) res = spicker.SelectedSession;
            }
            return res;
        } //PickASession

        protected override void OnFormClosing( FormClosingEventArgs e ) {
            // Base handlers run first so they can cancel; none of the waiting below happens when
            // the close is cancelled.
            base.OnFormClosing( e ) ;
            
            if ( ! e.Cancel ) {
                //****************************************************
                // Make sure all pending WRITE operations are completed
                //****************************************************
                if ( DBBuilder.UnsavedItems != 0 ) {
                    // Blocks the close until the database has written all pending items,
                    // refreshing the splash every 250 ms; for example 40 pending items appear in
                    // the message through the pending-items mask.
                    try {
                        Splash.ShowSplashScreen();
                        System.Windows.Forms.Application.DoEvents() ;
                        while ( SplashController.Instance == null ) Thread.Sleep( 250 ) ;
                        while ( Splash.Instance == null ) Thread.Sleep( 250 ) ;
                        // The same instance is used through its feedback interface and, after the
                        // cast, to connect it to the splash form.
                        var splashView = SplashController.Instance ;
                        SplashController splashController = (SplashController)splashView ;
                        splashController.View = Splash.Instance;

                        do {
                            string pendingOps = string.Format( CultureInfo.CurrentCulture , Strings.SplashXItemsPendingMask , DBBuilder.UnsavedItems ) ;
                            splashView.SetFeedback( Strings.SplashSavingCrawlDataOnDisk + " " + pendingOps );
                            Thread.Sleep( 250 );
                        } while ( DBBuilder.UnsavedItems != 0 ) ;
                    } finally {
                        SplashController.CloseForm();
                    }
                }

                //****************************************************
                // Check if there is any pending deletion operation
                //****************************************************
                SessionDeletionService deletionService = TheApp.Instance.SessionDeletionHelper;
                // Waits for a running session deletion, polling once a second and pumping messages
                // so the splash keeps repainting.
                if ( deletionService.Deleting ) {
                    try {
                        Splash.ShowSplashScreen();
                        System.Windows.Forms.Application.DoEvents();
                        while ( SplashController.Instance == null ) Thread.Sleep( 250 );
                        while ( Splash.Instance == null ) Thread.Sleep( 250 );
                        var splashView = SplashController.Instance;
                        SplashController splashController = (SplashController)splashView;
                        splashController.View = Splash.Instance;
                        do {
                            splashView.SetFeedback( Strings.SplashDeletingSession );
                            Thread.Sleep( 1000 );
                            System.Windows.Forms.Application.DoEvents();
                        } while (deletionService.Deleting);
                    } finally {
                        SplashController.CloseForm();
                    }
                }


                // IPC stops before the help question, and the help form is closed afterwards.
                MainFormIPCController.Instance.StopIPC() ;

                // The question is asked once, only on the first close with help open; the answer
                // becomes the show-help-at-startup setting, the asked flag is saved and the help
                // side is told it was shown.
                if ( ! TheApp.Instance.AppState.HelpClosingShown && MainFormIPCController.Instance.IsHelpOn() ) {
                    bool show = CommonUIHelper.Instance.ShowMessageBoxYesNo( this , Strings.CloseHelpForm , Strings.HelpFormClosing , true );
                    TheApp.Instance.AppState.ShowHelpAtStartup = show ;
                    TheApp.Instance.AppState.HelpClosingShown = true ;
                    TheApp.Instance.AppState.Save();
                    MainFormIPCController.Instance.HelpClosingShown( true ) ;
                }
                MainFormIPCController.Instance.CloseHelpForm();
            }
        }


        private void miNewProject_Click( object sender , EventArgs e ) {
            // Both project items invoke their commands with an explicit start mode, which
            // ProcessCommand passes on to LoadProjectUI; the remaining arguments are null except
            // -1.
            TheApp.Instance.Commands.Invoke( CommandType.NewProject , null , null , StartProjectFormController.StartMode.NewProject , null , null , null , -1 , null );
        }

        private void miLoadProject_Click( object sender , EventArgs e ) {
            TheApp.Instance.Commands.Invoke( CommandType.LoadProject , null , null , StartProjectFormController.StartMode.LoadProject , null , null , null , -1 , null );
        }

        private void miViewHelpHidden_Click( object sender , EventArgs e ) {
            // HelpJustShow makes this entry show help without ever hiding it.
            TheApp.Instance.Commands.Invoke( new CommandEventArgs( CommandType.ViewHelp ) { HelpJustShow = true } );
        }

        private void miItemGenericCommand_Click( object sender , EventArgs e ) {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem ;
            if ( menuItem == null ) return ;
            // Untagged items resolve to NullCommand and are ignored, so separators or new items
            // need a Tag before they do anything.
            CommandType cmdType = NavPanel.GetMenuItemCommandType( menuItem ) ;
            if ( cmdType == CommandType.NullCommand ) return ;
            TheApp.Instance.Commands.Invoke( cmdType ) ;
        }

        protected override bool ProcessCmdKey( ref Message msg , Keys keyData ) {
            // While help is open F1 is swallowed before the menu shortcut sees it, so F1 can open
            // help but never close it.
            if ( keyData == Keys.F1 && MainFormIPCController.Instance.IsHelpOn() ) {
                //Cancel F1 key if Help Form is already shown
                return true ;
            }
            return base.ProcessCmdKey( ref msg , keyData );
        }

        /// <summary>
        /// Returns true only when the expired-trial dialog closes with OK.
        /// </summary>
        public bool ShowProTrialExpiredForm( string formMessage , string formHeading ) {
            var ret = false ;
            using ( var dlg = new ProTrialExpiredForm() ) {
                dlg.Message = formMessage ;
                dlg.Heading = formHeading ;
                var dialogResult = dlg.ShowDialog( this ) ;
                if ( dialogResult == DialogResult.OK ) {
                    ret = true ;
                }
            }

            return ret ;
        }

        public string GetCurrentTabHelpId() {
            // Takes the first MyDockableDoc among the dock contents and returns the help id of the
            // active content in its pane; if that content is not a MyDockableDoc the search moves
            // on, and null means none was found.
            foreach ( var d in dockPanel.Contents ) {
                var currDoc = d as MyDockableDoc;
                if ( currDoc == null ) {
                    continue;
                }
                var actDoc = currDoc.DockHandler.Pane.ActiveContent as MyDockableDoc;
                if ( actDoc != null ) {
                    return actDoc.VSSHelpId;
                }
            }
            return null ;
        }

    } //class

}
