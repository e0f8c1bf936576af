namespace BrameVel.WinFormGui
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing ) {
                if ( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.miLoadProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.miManageSessions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miShowStartPage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewHelpHidden = new System.Windows.Forms.ToolStripMenuItem();
            this.miCrawl = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewCrawlSession = new System.Windows.Forms.ToolStripMenuItem();
            this.miCrawlBySitemap = new System.Windows.Forms.ToolStripMenuItem();
            this.miCrawlUrlList = new System.Windows.Forms.ToolStripMenuItem();
            this.miMultiCrawl = new System.Windows.Forms.ToolStripMenuItem();
            this.miViews = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewCrawlSession = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewSiteIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewTabular = new System.Windows.Forms.ToolStripMenuItem();
            this.miSerpView = new System.Windows.Forms.ToolStripMenuItem();
            this.miSiteAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.miHtmlSuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miUrlSuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miImagesInspection = new System.Windows.Forms.ToolStripMenuItem();
            this.miLinksInspection = new System.Windows.Forms.ToolStripMenuItem();
            this.miPerformanceSuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miInternationalSuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miGASuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miReadability = new System.Windows.Forms.ToolStripMenuItem();
            this.miSeoSuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miDataExtraction = new System.Windows.Forms.ToolStripMenuItem();
            this.miCustomFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.miSiteStructure = new System.Windows.Forms.ToolStripMenuItem();
            this.miSiteResponseTests = new System.Windows.Forms.ToolStripMenuItem();
            this.miSemanticAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.miSiteMaps = new System.Windows.Forms.ToolStripMenuItem();
            this.miCreateNewSitemap = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewOnlineSitemap = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewStoredSitemap = new System.Windows.Forms.ToolStripMenuItem();
            this.miSubmitSitemap = new System.Windows.Forms.ToolStripMenuItem();
            this.miRep = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewOnlineRobotTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewStoredRobotsTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.miCreateNewRobotsTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.miScreenShots = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewDomainScreenshots = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewAllHomePages = new System.Windows.Forms.ToolStripMenuItem();
            this.miTakeScreenshotFromUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miTools = new System.Windows.Forms.ToolStripMenuItem();
            this.miPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdministeredSites = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miVssOnTheWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.miHomePage = new System.Windows.Forms.ToolStripMenuItem();
            this.miGettingStarted = new System.Windows.Forms.ToolStripMenuItem();
            this.miVssOnFacebook = new System.Windows.Forms.ToolStripMenuItem();
            this.miVssOnTwitter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.miGiveSomeFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miGetProfessionalEdition = new System.Windows.Forms.ToolStripMenuItem();
            this.miRegisterProTrial = new System.Windows.Forms.ToolStripMenuItem();
            this.miEnterActivationCode = new System.Windows.Forms.ToolStripMenuItem();
            this.miCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miCut = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockPanel
            // 
            this.dockPanel.Theme = new WeifenLuo.WinFormsUI.Docking.VS2005Theme();
            this.dockPanel.AllowEndUserDocking = false;
            this.dockPanel.AllowEndUserNestedDocking = false;
            resources.ApplyResources(this.dockPanel, "dockPanel");
            this.dockPanel.DockBackColor = System.Drawing.SystemColors.AppWorkspace;
            this.dockPanel.DockLeftPortion = 200D;
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.ShowDocumentIcon = true;
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 9F);
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("Segoe UI", 9F);
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.InactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.InactiveCaptionText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit,
            this.miCrawl,
            this.miViews,
            this.miSiteAnalysis,
            this.miSiteMaps,
            this.miRep,
            this.miScreenShots,
            this.miTools,
            this.miHelp});
            resources.ApplyResources(this.mainMenu, "mainMenu");
            this.mainMenu.Name = "mainMenu";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewProject,
            this.miLoadProject,
            this.toolStripSeparator6,
            this.miManageSessions,
            this.toolStripSeparator4,
            this.miShowStartPage,
            this.toolStripSeparator1,
            this.miExit,
            this.miViewHelpHidden});
            this.miFile.Name = "miFile";
            resources.ApplyResources(this.miFile, "miFile");
            // 
            // miNewProject
            // 
            this.miNewProject.Image = Properties.Resources.DocumentHS;
            this.miNewProject.Name = "miNewProject";
            resources.ApplyResources(this.miNewProject, "miNewProject");
            this.miNewProject.Click += new System.EventHandler(this.miNewProject_Click);
            // 
            // miLoadProject
            // 
            this.miLoadProject.Image = Properties.Resources.OpenFile;
            this.miLoadProject.Name = "miLoadProject";
            resources.ApplyResources(this.miLoadProject, "miLoadProject");
            this.miLoadProject.Click += new System.EventHandler(this.miLoadProject_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // miManageSessions
            // 
            this.miManageSessions.Image = Properties.Resources.paste;
            this.miManageSessions.Name = "miManageSessions";
            resources.ApplyResources(this.miManageSessions, "miManageSessions");
            this.miManageSessions.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // miShowStartPage
            // 
            this.miShowStartPage.Image = Properties.Resources.HomeHS;
            this.miShowStartPage.Name = "miShowStartPage";
            resources.ApplyResources(this.miShowStartPage, "miShowStartPage");
            this.miShowStartPage.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // miExit
            // 
            this.miExit.Image = Properties.Resources.quit16;
            this.miExit.Name = "miExit";
            resources.ApplyResources(this.miExit, "miExit");
            this.miExit.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miViewHelpHidden
            // 
            this.miViewHelpHidden.Image = Images.ImgResources.Help_16x16_72_green;
            this.miViewHelpHidden.Name = "miViewHelpHidden";
            resources.ApplyResources(this.miViewHelpHidden, "miViewHelpHidden");
            this.miViewHelpHidden.Click += new System.EventHandler(this.miViewHelpHidden_Click);
            // 
            // miCrawl
            // 
            this.miCrawl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewCrawlSession,
            this.miCrawlBySitemap,
            this.miCrawlUrlList,
            this.miMultiCrawl});
            this.miCrawl.Name = "miCrawl";
            resources.ApplyResources(this.miCrawl, "miCrawl");
            // 
            // miNewCrawlSession
            // 
            this.miNewCrawlSession.Image = Properties.Resources.PlayHS;
            this.miNewCrawlSession.Name = "miNewCrawlSession";
            resources.ApplyResources(this.miNewCrawlSession, "miNewCrawlSession");
            this.miNewCrawlSession.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miCrawlBySitemap
            // 
            this.miCrawlBySitemap.Image = Properties.Resources.CrawlBySitemap16;
            this.miCrawlBySitemap.Name = "miCrawlBySitemap";
            resources.ApplyResources(this.miCrawlBySitemap, "miCrawlBySitemap");
            this.miCrawlBySitemap.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miCrawlUrlList
            // 
            this.miCrawlUrlList.Image = Properties.Resources.CrawlUrlList;
            this.miCrawlUrlList.Name = "miCrawlUrlList";
            resources.ApplyResources(this.miCrawlUrlList, "miCrawlUrlList");
            this.miCrawlUrlList.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miMultiCrawl
            // 
            this.miMultiCrawl.Image = Properties.Resources.MultiCrawl;
            this.miMultiCrawl.Name = "miMultiCrawl";
            resources.ApplyResources(this.miMultiCrawl, "miMultiCrawl");
            this.miMultiCrawl.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miViews
            // 
            this.miViews.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miViewCrawlSession,
            this.miViewSiteIndex,
            this.miViewTabular,
            this.miSerpView});
            this.miViews.Name = "miViews";
            resources.ApplyResources(this.miViews, "miViews");
            // 
            // miViewCrawlSession
            // 
            this.miViewCrawlSession.Image = Properties.Resources.OrgChartHS;
            this.miViewCrawlSession.Name = "miViewCrawlSession";
            resources.ApplyResources(this.miViewCrawlSession, "miViewCrawlSession");
            this.miViewCrawlSession.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miViewSiteIndex
            // 
            this.miViewSiteIndex.Image = Properties.Resources.Control_TreeView;
            this.miViewSiteIndex.Name = "miViewSiteIndex";
            resources.ApplyResources(this.miViewSiteIndex, "miViewSiteIndex");
            this.miViewSiteIndex.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miViewTabular
            // 
            this.miViewTabular.Image = Properties.Resources.TableHS;
            this.miViewTabular.Name = "miViewTabular";
            resources.ApplyResources(this.miViewTabular, "miViewTabular");
            this.miViewTabular.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miSerpView
            // 
            resources.ApplyResources(this.miSerpView, "miSerpView");
            this.miSerpView.Name = "miSerpView";
            this.miSerpView.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miSiteAnalysis
            // 
            this.miSiteAnalysis.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHtmlSuggestions,
            this.miUrlSuggestions,
            this.miImagesInspection,
            this.miLinksInspection,
            this.miPerformanceSuggestions,
            this.miReadability,
            this.miInternationalSuggestions,
            this.miGASuggestions,
            this.miSeoSuggestions,
            this.miDataExtraction,
            this.miCustomFilter,
            this.miSiteStructure,
            this.miSiteResponseTests,
            this.miSemanticAnalysis});
            this.miSiteAnalysis.Name = "miSiteAnalysis";
            resources.ApplyResources(this.miSiteAnalysis, "miSiteAnalysis");
            // 
            // miHtmlSuggestions
            // 
            this.miHtmlSuggestions.Image = Properties.Resources.XmlFile;
            this.miHtmlSuggestions.Name = "miHtmlSuggestions";
            resources.ApplyResources(this.miHtmlSuggestions, "miHtmlSuggestions");
            this.miHtmlSuggestions.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miUrlSuggestions
            // 
            this.miUrlSuggestions.Image = Properties.Resources.Navpath;
            this.miUrlSuggestions.Name = "miUrlSuggestions";
            resources.ApplyResources(this.miUrlSuggestions, "miUrlSuggestions");
            this.miUrlSuggestions.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miImagesInspection
            // 
            this.miImagesInspection.Image = Images.ImgResources.Resource_Bitmap_16x16;
            this.miImagesInspection.Name = "miImagesInspection";
            resources.ApplyResources(this.miImagesInspection, "miImagesInspection");
            this.miImagesInspection.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miLinksInspection
            // 
            this.miLinksInspection.Image = Images.ImgResources.link_inspector_16_img;
            this.miLinksInspection.Name = "miLinksInspection";
            resources.ApplyResources(this.miLinksInspection, "miLinksInspection");
            this.miLinksInspection.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miPerformanceSuggestions
            // 
            this.miPerformanceSuggestions.Image = Images.ImgResources._1522_stop_watch_16x16;
            this.miPerformanceSuggestions.Name = "miPerformanceSuggestions";
            resources.ApplyResources(this.miPerformanceSuggestions, "miPerformanceSuggestions");
            this.miPerformanceSuggestions.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miInternationalSuggestions
            // 
            this.miInternationalSuggestions.Image = Images.ImgResources.intsugg_16;
            this.miInternationalSuggestions.Name = "miInternationalSuggestions";
            resources.ApplyResources(this.miInternationalSuggestions, "miInternationalSuggestions");
            this.miInternationalSuggestions.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miGASuggestions
            // 
            this.miGASuggestions.Image = Properties.Resources.GAimg;
            this.miGASuggestions.Name = "miGASuggestions";
            resources.ApplyResources(this.miGASuggestions, "miGASuggestions");
            this.miGASuggestions.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miReadability
            // 
            this.miReadability.Image = Images.ImgResources.spectacles_16_img;
            this.miReadability.Name = "miReadability";
            resources.ApplyResources(this.miReadability, "miReadability");
            this.miReadability.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miSeoSuggestions
            // 
            resources.ApplyResources(this.miSeoSuggestions, "miSeoSuggestions");
            this.miSeoSuggestions.Name = "miSeoSuggestions";
            this.miSeoSuggestions.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miDataExtraction
            // 
            this.miDataExtraction.Image = Properties.Resources.PickAxe16;
            this.miDataExtraction.Name = "miDataExtraction";
            resources.ApplyResources(this.miDataExtraction, "miDataExtraction");
            this.miDataExtraction.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miCustomFilter
            // 
            this.miCustomFilter.Image = Properties.Resources.Filter16;
            this.miCustomFilter.Name = "miCustomFilter";
            resources.ApplyResources(this.miCustomFilter, "miCustomFilter");
            this.miCustomFilter.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miSiteStructure
            // 
            resources.ApplyResources(this.miSiteStructure, "miSiteStructure");
            this.miSiteStructure.Name = "miSiteStructure";
            this.miSiteStructure.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miSiteResponseTests
            // 
            resources.ApplyResources(this.miSiteResponseTests, "miSiteResponseTests");
            this.miSiteResponseTests.Name = "miSiteResponseTests";
            this.miSiteResponseTests.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miSemanticAnalysis
            // 
            resources.ApplyResources(this.miSemanticAnalysis, "miSemanticAnalysis");
            this.miSemanticAnalysis.Name = "miSemanticAnalysis";
            this.miSemanticAnalysis.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miSiteMaps
            // 
            this.miSiteMaps.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCreateNewSitemap,
            this.miViewOnlineSitemap,
            this.miViewStoredSitemap,
            this.miSubmitSitemap});
            this.miSiteMaps.Name = "miSiteMaps";
            resources.ApplyResources(this.miSiteMaps, "miSiteMaps");
            // 
            // miCreateNewSitemap
            // 
            this.miCreateNewSitemap.Image = Properties.Resources.SitemapNew;
            this.miCreateNewSitemap.Name = "miCreateNewSitemap";
            resources.ApplyResources(this.miCreateNewSitemap, "miCreateNewSitemap");
            this.miCreateNewSitemap.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miViewOnlineSitemap
            // 
            resources.ApplyResources(this.miViewOnlineSitemap, "miViewOnlineSitemap");
            this.miViewOnlineSitemap.Name = "miViewOnlineSitemap";
            this.miViewOnlineSitemap.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miViewStoredSitemap
            // 
            resources.ApplyResources(this.miViewStoredSitemap, "miViewStoredSitemap");
            this.miViewStoredSitemap.Name = "miViewStoredSitemap";
            this.miViewStoredSitemap.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miSubmitSitemap
            // 
            resources.ApplyResources(this.miSubmitSitemap, "miSubmitSitemap");
            this.miSubmitSitemap.Name = "miSubmitSitemap";
            this.miSubmitSitemap.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miRep
            // 
            this.miRep.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miViewOnlineRobotTxt,
            this.miViewStoredRobotsTxt,
            this.miCreateNewRobotsTxt});
            this.miRep.Name = "miRep";
            resources.ApplyResources(this.miRep, "miRep");
            // 
            // miViewOnlineRobotTxt
            // 
            resources.ApplyResources(this.miViewOnlineRobotTxt, "miViewOnlineRobotTxt");
            this.miViewOnlineRobotTxt.Name = "miViewOnlineRobotTxt";
            this.miViewOnlineRobotTxt.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miViewStoredRobotsTxt
            // 
            this.miViewStoredRobotsTxt.Image = Properties.Resources.Robby_Stored_16;
            this.miViewStoredRobotsTxt.Name = "miViewStoredRobotsTxt";
            resources.ApplyResources(this.miViewStoredRobotsTxt, "miViewStoredRobotsTxt");
            this.miViewStoredRobotsTxt.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miCreateNewRobotsTxt
            // 
            resources.ApplyResources(this.miCreateNewRobotsTxt, "miCreateNewRobotsTxt");
            this.miCreateNewRobotsTxt.Name = "miCreateNewRobotsTxt";
            this.miCreateNewRobotsTxt.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miScreenShots
            // 
            this.miScreenShots.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miViewDomainScreenshots,
            this.miViewAllHomePages,
            this.miTakeScreenshotFromUrl});
            this.miScreenShots.Name = "miScreenShots";
            resources.ApplyResources(this.miScreenShots, "miScreenShots");
            // 
            // miViewDomainScreenshots
            // 
            this.miViewDomainScreenshots.Name = "miViewDomainScreenshots";
            resources.ApplyResources(this.miViewDomainScreenshots, "miViewDomainScreenshots");
            this.miViewDomainScreenshots.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miViewAllHomePages
            // 
            this.miViewAllHomePages.Name = "miViewAllHomePages";
            resources.ApplyResources(this.miViewAllHomePages, "miViewAllHomePages");
            this.miViewAllHomePages.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miTakeScreenshotFromUrl
            // 
            this.miTakeScreenshotFromUrl.Image = Properties.Resources.camera16;
            this.miTakeScreenshotFromUrl.Name = "miTakeScreenshotFromUrl";
            resources.ApplyResources(this.miTakeScreenshotFromUrl, "miTakeScreenshotFromUrl");
            this.miTakeScreenshotFromUrl.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miTools
            // 
            this.miTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miPreferences,
            this.miAdministeredSites});
            this.miTools.Name = "miTools";
            resources.ApplyResources(this.miTools, "miTools");
            // 
            // miPreferences
            // 
            this.miPreferences.Image = Properties.Resources.gear_options;
            this.miPreferences.Name = "miPreferences";
            resources.ApplyResources(this.miPreferences, "miPreferences");
            this.miPreferences.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miAdministeredSites
            // 
            this.miAdministeredSites.Image = Properties.Resources.verified_sites_16;
            this.miAdministeredSites.Name = "miAdministeredSites";
            resources.ApplyResources(this.miAdministeredSites, "miAdministeredSites");
            this.miAdministeredSites.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miViewHelp,
            this.miVssOnTheWeb,
            this.toolStripSeparator5,
            this.miGiveSomeFeedback,
            this.toolStripSeparator2,
            this.miGetProfessionalEdition,
            this.miRegisterProTrial,
            this.miEnterActivationCode,
            this.miCheckForUpdates,
            this.toolStripSeparator3,
            this.miAbout});
            this.miHelp.Name = "miHelp";
            resources.ApplyResources(this.miHelp, "miHelp");
            // 
            // miViewHelp
            // 
            this.miViewHelp.CheckOnClick = true;
            this.miViewHelp.Image = Images.ImgResources.Help_16x16_72_green;
            this.miViewHelp.Name = "miViewHelp";
            resources.ApplyResources(this.miViewHelp, "miViewHelp");
            this.miViewHelp.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miVssOnTheWeb
            // 
            this.miVssOnTheWeb.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHomePage,
            this.miGettingStarted,
            this.miVssOnFacebook,
            this.miVssOnTwitter});
            this.miVssOnTheWeb.Image = Images.ImgResources.world;
            this.miVssOnTheWeb.Name = "miVssOnTheWeb";
            resources.ApplyResources(this.miVssOnTheWeb, "miVssOnTheWeb");
            // 
            // miHomePage
            // 
            this.miHomePage.Name = "miHomePage";
            resources.ApplyResources(this.miHomePage, "miHomePage");
            this.miHomePage.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miGettingStarted
            // 
            this.miGettingStarted.Name = "miGettingStarted";
            resources.ApplyResources(this.miGettingStarted, "miGettingStarted");
            this.miGettingStarted.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miVssOnFacebook
            // 
            this.miVssOnFacebook.Name = "miVssOnFacebook";
            resources.ApplyResources(this.miVssOnFacebook, "miVssOnFacebook");
            this.miVssOnFacebook.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miVssOnTwitter
            // 
            this.miVssOnTwitter.Name = "miVssOnTwitter";
            resources.ApplyResources(this.miVssOnTwitter, "miVssOnTwitter");
            this.miVssOnTwitter.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // miGiveSomeFeedback
            // 
            this.miGiveSomeFeedback.Image = Images.ImgResources.PencilTool_16x16;
            this.miGiveSomeFeedback.Name = "miGiveSomeFeedback";
            resources.ApplyResources(this.miGiveSomeFeedback, "miGiveSomeFeedback");
            this.miGiveSomeFeedback.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // miGetProfessionalEdition
            // 
            this.miGetProfessionalEdition.Image = Properties.Resources.license_management_16;
            this.miGetProfessionalEdition.Name = "miGetProfessionalEdition";
            resources.ApplyResources(this.miGetProfessionalEdition, "miGetProfessionalEdition");
            this.miGetProfessionalEdition.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miRegisterProTrial
            // 
            this.miRegisterProTrial.Image = Properties.Resources.license_management_16;
            this.miRegisterProTrial.Name = "miRegisterProTrial";
            resources.ApplyResources(this.miRegisterProTrial, "miRegisterProTrial");
            this.miRegisterProTrial.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miEnterActivationCode
            // 
            this.miEnterActivationCode.Image = Images.ImgResources._112_Tick_Green_16x16_72;
            this.miEnterActivationCode.Name = "miEnterActivationCode";
            resources.ApplyResources(this.miEnterActivationCode, "miEnterActivationCode");
            this.miEnterActivationCode.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miCheckForUpdates
            // 
            this.miCheckForUpdates.Image = Images.ImgResources.updates1;
            this.miCheckForUpdates.Name = "miCheckForUpdates";
            resources.ApplyResources(this.miCheckForUpdates, "miCheckForUpdates");
            this.miCheckForUpdates.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // miAbout
            // 
            this.miAbout.Image = Images.ImgResources.Info_16x16_72_green;
            this.miAbout.Name = "miAbout";
            resources.ApplyResources(this.miAbout, "miAbout");
            this.miAbout.Click += new System.EventHandler(this.miItemGenericCommand_Click);
            // 
            // miEdit
            // 
            this.miEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCut,
            this.miCopy,
            this.miPaste,
            this.miDelete,
            this.miSelectAll});
            this.miEdit.Name = "miEdit";
            resources.ApplyResources(this.miEdit, "miEdit");
            // 
            // miCut
            // 
            this.miCut.Name = "miCut";
            resources.ApplyResources(this.miCut, "miCut");
            // 
            // miCopy
            // 
            this.miCopy.Name = "miCopy";
            resources.ApplyResources(this.miCopy, "miCopy");
            // 
            // miPaste
            // 
            this.miPaste.Name = "miPaste";
            resources.ApplyResources(this.miPaste, "miPaste");
            // 
            // miDelete
            // 
            this.miDelete.Name = "miDelete";
            resources.ApplyResources(this.miDelete, "miDelete");
            // 
            // miSelectAll
            // 
            this.miSelectAll.Name = "miSelectAll";
            resources.ApplyResources(this.miSelectAll, "miSelectAll");
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.mainMenu);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mainMenu;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miNewProject;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem miViews;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripMenuItem miViewHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miCheckForUpdates;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem miAbout;
        private System.Windows.Forms.ToolStripMenuItem miViewCrawlSession;
        private System.Windows.Forms.ToolStripMenuItem miViewSiteIndex;
        private System.Windows.Forms.ToolStripMenuItem miRep;
        private System.Windows.Forms.ToolStripMenuItem miSiteAnalysis;
        private System.Windows.Forms.ToolStripMenuItem miViewOnlineRobotTxt;
        private System.Windows.Forms.ToolStripMenuItem miViewStoredRobotsTxt;
        private System.Windows.Forms.ToolStripMenuItem miCreateNewRobotsTxt;
        private System.Windows.Forms.ToolStripMenuItem miSiteMaps;
        private System.Windows.Forms.ToolStripMenuItem miScreenShots;
        private System.Windows.Forms.ToolStripMenuItem miHtmlSuggestions;
        private System.Windows.Forms.ToolStripMenuItem miViewOnlineSitemap;
        private System.Windows.Forms.ToolStripMenuItem miViewStoredSitemap;
        private System.Windows.Forms.ToolStripMenuItem miCreateNewSitemap;
        private System.Windows.Forms.ToolStripMenuItem miSubmitSitemap;
        private System.Windows.Forms.ToolStripMenuItem miTools;
        private System.Windows.Forms.ToolStripMenuItem miPreferences;
        private System.Windows.Forms.ToolStripMenuItem miSeoSuggestions;
        private System.Windows.Forms.ToolStripMenuItem miSiteStructure;
        private System.Windows.Forms.ToolStripMenuItem miSiteResponseTests;
        private System.Windows.Forms.ToolStripMenuItem miSemanticAnalysis;
        private System.Windows.Forms.ToolStripMenuItem miViewDomainScreenshots;
        private System.Windows.Forms.ToolStripMenuItem miTakeScreenshotFromUrl;
        private System.Windows.Forms.ToolStripMenuItem miAdministeredSites;
        private System.Windows.Forms.ToolStripMenuItem miUrlSuggestions;
        private System.Windows.Forms.ToolStripMenuItem miViewAllHomePages;
        private System.Windows.Forms.ToolStripMenuItem miViewTabular;
        private System.Windows.Forms.ToolStripMenuItem miLoadProject;
        private System.Windows.Forms.ToolStripMenuItem miSerpView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem miShowStartPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem miGiveSomeFeedback;
        private System.Windows.Forms.ToolStripMenuItem miCustomFilter;
        private System.Windows.Forms.ToolStripMenuItem miGASuggestions;
        private System.Windows.Forms.ToolStripMenuItem miCrawl;
        private System.Windows.Forms.ToolStripMenuItem miNewCrawlSession;
        private System.Windows.Forms.ToolStripMenuItem miManageSessions;
        private System.Windows.Forms.ToolStripMenuItem miCrawlUrlList;
        private System.Windows.Forms.ToolStripMenuItem miMultiCrawl;
        private System.Windows.Forms.ToolStripMenuItem miCrawlBySitemap;
        private System.Windows.Forms.ToolStripMenuItem miPerformanceSuggestions;
        private System.Windows.Forms.ToolStripMenuItem miGetProfessionalEdition;
        private System.Windows.Forms.ToolStripMenuItem miVssOnTheWeb;
        private System.Windows.Forms.ToolStripMenuItem miHomePage;
        private System.Windows.Forms.ToolStripMenuItem miGettingStarted;
        private System.Windows.Forms.ToolStripMenuItem miVssOnTwitter;
        private System.Windows.Forms.ToolStripMenuItem miEnterActivationCode;
        private System.Windows.Forms.ToolStripMenuItem miRegisterProTrial;
        private System.Windows.Forms.ToolStripMenuItem miReadability;
        private System.Windows.Forms.ToolStripMenuItem miDataExtraction;
        private System.Windows.Forms.ToolStripMenuItem miInternationalSuggestions;
        private System.Windows.Forms.ToolStripMenuItem miLinksInspection;
        private System.Windows.Forms.ToolStripMenuItem miImagesInspection;
        private System.Windows.Forms.ToolStripMenuItem miVssOnFacebook;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem miViewHelpHidden;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miCut;
        private System.Windows.Forms.ToolStripMenuItem miCopy;
        private System.Windows.Forms.ToolStripMenuItem miPaste;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.ToolStripMenuItem miSelectAll;
    }
}
