/*
 * Lists the application's crawling sessions in a grid bound straight to the shared session
 * collection, and sends per-session commands from a context menu, plus a toolbar built as a mirror
 * of that menu, to the application's command dispatcher. The constructor builds the toolbar,
 * subscribes to collection, project-load, edition and deletion events, and captures the UI
 * synchronization context; OnFormClosed removes those subscriptions again. SetButtonsStatus
 * recomputes which commands are enabled whenever a row is entered or clicked, sessions are added,
 * removed or cleared, or a deletion starts, and edition checks can force some items off. A rename
 * edits the name cell in place; the name captured when the edit begins is compared when it ends,
 * and the session is stored only if the name changed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.AsyncMessages;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Tools;

namespace BrameVel.WinFormGui.Forms
{
    public partial class ManageSessionsForm : TabForm, ICrawlSessionViewer
    {
        /// <summary>
        /// Database builder; grid_CellEndEdit uses it to persist a renamed session.
        /// </summary>
        DBBuilder db = TheApp.Instance.TheDbBuilder;
        /// <summary>
        /// Instance_BeforeProjectLoaded clears this and Instance_ProjectLoaded sets it again. While
        /// it is false, the three collection handlers return at once, so session churn during a
        /// project load leaves the counter and the buttons untouched until LoadSessions rebinds.
        /// </summary>
        bool processEvents;
        bool crawlingSessionOldNameSet = false;
        /// <summary>
        /// Session name captured by grid_CellBeginEdit and compared in grid_CellEndEdit, which
        /// resets it to null afterwards.
        /// </summary>
        string crawlingSessionOldName = null;
        /// <summary>
        /// Context the deletion and collection handlers post to, so their control changes run on
        /// the thread that built the form.
        /// </summary>
        SynchronizationContext syncCtx = null;
        EventHandler<EventArgs> editionChanged;
        /// <summary>
        /// Overlay for the empty grid; its AddTheFirstItem event starts a new crawl, and
        /// RefreshLocalizedContent resets its texts.
        /// </summary>
        EmptyControlC2A<DataGridView> emptySessionsGridC2A;
        #region Constructor, destructor et al.
        public ManageSessionsForm() {
            // Must run first, because everything below reads contextMenuGrid, grid and toolStrip,
            // which it creates.
            InitializeComponent();

            emptySessionsGridC2A = new EmptyControlC2A<DataGridView>(new RowDataGridViewWrapper(grid)) {
                LabelMessage = Strings.EmptySessionGridLabelMessage,
                LinkMessage = Strings.EmptyGridLinkMessage,
            };
            emptySessionsGridC2A.AddTheFirstItem += EmptySessionsGridC2A_AddTheFirstItem;

            // We have decided to expose some of the commands as direct buttons in
            // a dedicated toolbar; unfortunately the ContextMenuStrip isn't able to
            // share a pool of commands with a ToolStrip, so we have to duplicate
            // the commands. We therefore take the existing ContextMenu and create from it
            // a new toolbar.
            toolStrip.SuspendLayout();
            // Runs once. Each context-menu item becomes one toolbar entry in the same order, so
            // items added to the menu later never reach the toolbar.
            foreach (ToolStripItem menuItem in contextMenuGrid.Items) {
                // This is an exact type test, so a subclass of ToolStripSeparator would get a
                // button instead of a separator.
                if (menuItem.GetType() == typeof(ToolStripSeparator)) {
                    var separator = new ToolStripSeparator();
                    separator.Size = new System.Drawing.Size(6, 25);
                    toolStrip.Items.Add(separator);
                }
                else {
                    var btn = new ToolStripButton();
                    btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    btn.Image = ((ToolStripItem)menuItem).Image;
                    btn.ImageTransparentColor = System.Drawing.Color.Magenta;
                    btn.Size = new System.Drawing.Size(23, 22);
                    btn.Text = ((ToolStripItem)menuItem).Text;
                    btn.Enabled = menuItem.Enabled;
                    btn.Name = menuItem.Name;
                    // Tag holds the menu item this button mirrors; btn_Click reads it back to
                    // raise that item's Click.
                    btn.Tag = menuItem;
                    btn.Click += new EventHandler(btn_Click);
                    this.toolStrip.Items.Add(btn);
                    // Keeps the button's enabled state in step with its menu item, so
                    // SetButtonsStatus and the edition handler only need to set the menu items.
                    menuItem.EnabledChanged += (s, e) => { btn.Enabled = menuItem.Enabled; };
                }
            }
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();

            // Grid setup
            grid.MandatoryColumns = new System.Collections.Generic.List<DataGridViewColumn> { colId, colSessionName, colDomain, colBaseUri };
            // Without this, binding to the session collection in LoadSessions could add a
            // generated column for every public property beside the designed ones.
            grid.AutoGenerateColumns = false;
            TheApp app = TheApp.Instance;
            SessionCollection sessions = app.Sessions;
            // These three handlers refresh the total-sessions box and the command state as the
            // shared collection changes; OnFormClosed removes them.
            sessions.ItemAdded += new EventHandler<CollectionBase<CrawlingSession>.ItemChangedEventArgs<CrawlingSession>>(Sessions_ItemAdded);
            sessions.ItemRemoved += new EventHandler<CollectionBase<CrawlingSession>.ItemChangedEventArgs<CrawlingSession>>(Sessions_ItemRemoved);
            sessions.ItemsCleared += new EventHandler<CollectionBase<CrawlingSession>.ItemChangedEventArgs<CrawlingSession>>(Sessions_ItemsCleared);
            app.BeforeProjectLoaded += Instance_BeforeProjectLoaded;
            app.ProjectLoaded += Instance_ProjectLoaded;
            processEvents = true;

            // The main application can set a "deletion started" event to
            // signal that we are now starting the deletion process. This
            // allows us to disable all of the icons so as to prevent anything
            // else from happening.
            SessionDeletionService sessionDeletionHelper = app.SessionDeletionHelper;
            sessionDeletionHelper.DeletionStarted += sessionDeletionHelper_DeletionStarted;

            // I don't really know how to handle this event here; maybe I should
            // pass the mediator to the framework form, too
            editionChanged = delegate(object sender, EventArgs e) {
                // Each edition flag governs one menu item, and the matching toolbar button follows
                // through EnabledChanged.
                IEditionMediator mediator = IocContainer.GetEditionMediator();
                miGASuggestions.Enabled = mediator.CanLaunchGaSugg;
                miPerformanceSuggestions.Enabled = mediator.CanLaunchPerfSugg;
                miReadabilitySuggestions.Enabled = mediator.CanLaunchReadSugg;
                miInternationalSuggestions.Enabled = mediator.CanLaunchIntSugg;
                miCustomFilter.Enabled = mediator.CanUseCustomFilters;
                miDataExtraction.Enabled = mediator.CanExtractData;
            };
            // This anonymous handler is kept in a field so OnFormClosed can unsubscribe it.
            TheApp.Instance.EditionChanged += editionChanged;
            // Called once here so the initial state reflects the current edition without waiting
            // for the first EditionChanged.
            editionChanged(this, EventArgs.Empty);

            // Taken on the thread running the constructor, normally the UI thread. Handlers that
            // post through it depend on this value.
            syncCtx = SynchronizationContext.Current;
        }

        void EmptySessionsGridC2A_AddTheFirstItem(object sender, EventArgs e) {
            // Same call as btnNewCrawl_Click: the overlay's link on an empty grid starts a new
            // crawl with no session, no extra arguments and -1.
            TheApp.Instance.Commands.Invoke(
                CommandType.NewCrawl, null, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void sessionDeletionHelper_DeletionStarted(object sender, EventArgs e) {
            // Posted so the disabling and the marquee run on the UI thread. The collection
            // handlers hide the progress bar again once sessions are removed, added or cleared.
            SynchronizationContextTrait.SafePost(syncCtx, delegate(object state) {
                SetButtonsStatus(contextMenuGrid.Items, false);
                progressBar.Show();
            }, null);
        }
        #endregion
        #region Event handlers
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // If the session deletion is already in progress when we open this window
            // the button should initially appear with the correct "disabled" status
            SessionDeletionService sessionDeletionHelper = TheApp.Instance.SessionDeletionHelper;
            bool deleting = sessionDeletionHelper.Deleting;
            // When no deletion is running this enables every item the edition allows, even before
            // a row is chosen. LoadSessions disables them all again if the collection is empty.
            SetButtonsStatus(contextMenuGrid.Items, !deleting);
            if (deleting) {
                progressBar.Show();
            }
        }

        /// <summary>
        /// Sets every non-separator menu item to the enable value, except the edition-gated items
        /// whose feature is unavailable, which are forced off. Example: with enable true and
        /// CanLaunchGaSugg false, the GA item meets the first branch and is disabled. If
        /// CanLaunchGaSugg is true, that condition fails, the item falls through the chain to the
        /// last branch and is enabled. The new-crawl button is not in the menu and is always set to
        /// enabled.
        /// </summary>
        void SetButtonsStatus(ToolStripItemCollection items, bool enable) {
            btnNewCrawl.Enabled = true;
            IEditionMediator mediator = IocContainer.GetEditionMediator();
            foreach (ToolStripItem item in items) {
                if (miGASuggestions == item && !mediator.CanLaunchGaSugg) {
                    miGASuggestions.Enabled = false;
                }
                else
                if (miPerformanceSuggestions == item && !mediator.CanLaunchPerfSugg) {
                    miPerformanceSuggestions.Enabled = false;
                }
                else
                if (miReadabilitySuggestions == item && !mediator.CanLaunchReadSugg) {
                    miReadabilitySuggestions.Enabled = false;
                }
                else
                if (miInternationalSuggestions == item && !mediator.CanLaunchIntSugg) {
                    miInternationalSuggestions.Enabled = false;
                }
                else
                if (miCustomFilter == item && !mediator.CanUseCustomFilters) {
                    miCustomFilter.Enabled = false;
                }
                else
                if (miDataExtraction == item && !mediator.CanExtractData) {
                    miDataExtraction.Enabled = false;
                }
                else
                if (item.GetType() != typeof(ToolStripSeparator)) {
                    item.Enabled = enable;
                }
            }
        }

        void btn_Click(object sender, EventArgs e) {
            // Only the mirrored toolbar buttons use this handler. It re-raises Click on the menu
            // item stored in Tag, so one set of menu handlers serves both the menu and the
            // toolbar.
            ToolStripItem ctx = sender as ToolStripItem;
            if (ctx == null) { return; }
            ToolStripItem ctxMenuItem = ctx.Tag as ToolStripItem;
            if (ctxMenuItem == null) { return; }
            FireEvent(ctxMenuItem, "Click", new EventArgs());
        }

        /// <summary>
        /// Builds the raiser name as "On" plus the event name and calls it through reflection on
        /// the object's runtime type. For "Click" on a ToolStripMenuItem it finds the protected
        /// OnClick(EventArgs), which is why NonPublic is required. If no such method exists it
        /// throws ArgumentException.
        /// </summary>
        public static void FireEvent(object targetObject, string eventName, EventArgs e) {
            // Find the event raiser (whose name follows the Windows Forms standards)
            string eventRaiser = "On" + eventName;
            System.Reflection.MethodInfo mi = targetObject.GetType().GetMethod(eventRaiser, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (mi == null) { throw new ArgumentException("Cannot find event thrower named " + eventRaiser); }
            mi.Invoke(targetObject, new object[] { e });
        }

        void btnNewCrawl_Click(object sender, EventArgs e) {
            TheApp.Instance.Commands.Invoke(
                CommandType.NewCrawl, null, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        protected override void OnFormClosed(FormClosedEventArgs e) {
            // Removes every subscription the constructor made. A fresh delegate built over the
            // same method and target compares equal, so it unsubscribes. The edition handler is
            // anonymous and needs the stored field instead. The overlay's handler is removed in
            // Dispose.
            base.OnFormClosed(e);
            TheApp app = TheApp.Instance;
            SessionCollection sessions = app.Sessions;
            sessions.ItemAdded -= new EventHandler<CollectionBase<CrawlingSession>.ItemChangedEventArgs<CrawlingSession>>(Sessions_ItemAdded);
            sessions.ItemRemoved -= new EventHandler<CollectionBase<CrawlingSession>.ItemChangedEventArgs<CrawlingSession>>(Sessions_ItemRemoved);
            sessions.ItemsCleared -= new EventHandler<CollectionBase<CrawlingSession>.ItemChangedEventArgs<CrawlingSession>>(Sessions_ItemsCleared);
            app.BeforeProjectLoaded -= Instance_BeforeProjectLoaded;
            app.ProjectLoaded -= Instance_ProjectLoaded;
            app.EditionChanged -= editionChanged;
            SessionDeletionService sessionDeletionHelper = app.SessionDeletionHelper;
            sessionDeletionHelper.DeletionStarted -= sessionDeletionHelper_DeletionStarted;
        }

        protected override void LoadUIOnDataReady() {
            // The form may already be disposed when the data becomes ready; binding a disposed
            // grid would fail.
            if (IsDisposed) { return; }
            LoadSessions();
            base.LoadUIOnDataReady();
        }

        /// <summary>
        /// Replaces the designer's binding source with the live session collection, so grid rows
        /// track additions and removals made elsewhere. Zero sessions disables every command;
        /// otherwise the current button states are left as they are.
        /// </summary>
        void LoadSessions() {
            SessionCollection sessions = TheApp.Instance.Sessions;
            grid.DataSource = sessions;
            txtTotSessions.Text = sessions.Count.ToString();
            if (sessions.Count == 0) {
                SetButtonsStatus(contextMenuGrid.Items, false);
            }
        }

        void Sessions_ItemAdded(object sender, CollectionBase<CrawlingSession>.ItemChangedEventArgs<CrawlingSession> e) {
            if (!processEvents) { return; }
            // The count comes from the grid rows, not from the collection. AllowUserToAddRows is
            // false, so no placeholder row inflates it.
            SafeGui.SetText(txtTotSessions, grid.Rows.Count.ToString());
            // The project tree may create several sessions (hosts) but we must update the button
            // status only when it makes sense
            SynchronizationContextTrait.SafePost(syncCtx, (obj) => {
                SetButtonsStatus(contextMenuGrid.Items, true);
                progressBar.Hide();
            }, null);
        }

        void Sessions_ItemRemoved(object sender, CollectionBase<CrawlingSession>.ItemChangedEventArgs<CrawlingSession> e) {
            if (!processEvents) { return; }
            // Captured before posting, so the posted work uses the row count at event time; zero
            // rows turns every command off.
            int gridRowsCount = grid.Rows.Count;
            SafeGui.SetText(txtTotSessions, gridRowsCount.ToString());
            // The project tree may create several sessions (hosts) but we must update the button
            // status only when it makes sense
            SynchronizationContextTrait.SafePost(syncCtx,
                (obj) => {
                    SetButtonsStatus(contextMenuGrid.Items, gridRowsCount != 0);
                    progressBar.Hide();
                }, null
            );
        }

        void Sessions_ItemsCleared(object sender, CollectionBase<CrawlingSession>.ItemChangedEventArgs<CrawlingSession> e) {
            if (!processEvents) { return; }
            // A clear always leaves zero sessions, so the counter is set directly and every
            // command is disabled.
            SafeGui.SetText(txtTotSessions, 0.ToString());
            SynchronizationContextTrait.SafePost(syncCtx, (obj) => {
                SetButtonsStatus(contextMenuGrid.Items, false);
                progressBar.Hide();
            }, null);
        }

        void Instance_BeforeProjectLoaded(object sender, EventArgs e) {
            processEvents = false;
        }

        void Instance_ProjectLoaded(object sender, EventArgs e) {
            processEvents = true;
            LoadSessions();
        }

        /// <summary>
        /// Replaces enum values with display text in the completion-reason and crawl-type columns.
        /// FormattingApplied stops the grid from converting the value further. Null cells pass
        /// through unchanged.
        /// </summary>
        void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.ColumnIndex == colCompletionReason.Index && e.Value != null) {
                CompletionReason cr = (CompletionReason)e.Value;
                e.Value = SessionHeadDescriptor.GetTextualCompletionReason(cr);
                e.FormattingApplied = true;
                return;
            }
            if (e.ColumnIndex == colCrawlType.Index && e.Value != null) {
                EnumCrawlType ct = (EnumCrawlType)e.Value;
                e.Value = CrawlSessionWindow.GetTextualCrawlType(ct);
                e.FormattingApplied = true;
            }
        }

        void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            // A click on a header has a row or column index of -1 and has no session behind it.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) {
                return;
            }
            var session = grid.Rows[e.RowIndex].DataBoundItem as CrawlingSession;
            // If a session is deleted while this event is in action we run
            // the risk of some weird behaviors!
            SetButtonsStatus(contextMenuGrid.Items, !session.StillRunning && !session.BeingSaved);
            if (e.Button == MouseButtons.Right) {
                SetCellContextMenu(e, grid, contextMenuGrid);
            }
        }

        void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu) {
            // Setting CurrentCell first makes GetRowCrawlSession, and so every menu handler, see
            // the right-clicked row, even when the column is unbound and no menu opens.
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!grid.Columns[e.ColumnIndex].IsDataBound) { return; }
            // The mouse position in the event is relative to the cell, so the cell's origin is
            // added. A cell at (120,44) clicked at (10,5) shows the menu at (130,49) in grid
            // coordinates.
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            contextMenu.Show(grid, new System.Drawing.Point(r.Left + e.X, r.Top + e.Y));
        }
        #endregion
        #region Menu callbacks
        /// <summary>
        /// Returns null when no row is current; every menu handler then returns without doing
        /// anything.
        /// </summary>
        CrawlingSession GetRowCrawlSession() {
            DataGridViewRow row = grid.CurrentRow;
            if (row == null) { return null; }
            return grid.Rows[row.Index].DataBoundItem as CrawlingSession;
        }

        void miRemoveSession_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            // A session with open clients in the data pool cannot be removed; the user gets an
            // error box instead.
            if (TheApp.Instance.SessionDataPool.HasClientsOpen(session)) {
                MessageBox.Show(this, Strings.MessageBodyCannotRemoveCrawlSession, Strings.MessageTitleCannotRemoveCrawlSession, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Button2 makes No the default answer. The deletion service raises DeletionStarted,
            // which disables the commands and shows the progress bar.
            if (DialogResult.Yes == MessageBox.Show(this,
                Strings.MessageConfirmRemoveCrawlSession, Strings.MessageTitleRemoveCrawlSession,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) {
                TheApp.Instance.SessionDeletionHelper.DeleteSession(session);
            }
        }

        /// <summary>
        /// Each view and suggestion handler below follows the same pattern: take the current row's
        /// session and invoke one command type with it, always using LoadProject and -1 and, except
        /// for the tabular view, null for the remaining arguments.
        /// </summary>
        void miViewAsCrawlSession_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.ViewSession, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miViewAsSiteIndex_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.ViewIndex, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miViewTabular_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            // Unlike the other handlers, this one passes string.Empty rather than null as the
            // sixth argument.
            TheApp.Instance.Commands.Invoke(
                CommandType.ViewTabular, session, null, StartProjectForm.StartMode.LoadProject,
                null, string.Empty, null, -1, null
            );
        }

        void miViewSessionRobotsTxt_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.ViewStoredRobotsTxt, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miCreateNewSitemap_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.SitemapCreate, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miHtmlSuggestions_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.HtmlSuggestions, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miUrlSuggestions_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.UrlSuggestions, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miGASuggestions_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.GASuggestions, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miReadabilitySuggestions_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.Readability, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miPerformanceSuggestions_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.PerfSuggestions, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miInternationalSuggestions_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.InternationalSuggestions, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miCustomFilter_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.FilterCustom, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miDataExtraction_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            TheApp.Instance.Commands.Invoke(
                CommandType.DataExtraction, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miSeoSuggestions_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            // Dispatches CommandType.NotImplemented with the current session.
            TheApp.Instance.Commands.Invoke(
                CommandType.NotImplemented, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        void miCrawlAgain_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            // Three edition checks run before re-crawling: fixed URL lists need
            // CanCrawlFreeUrlList, and both robots.txt and sitemap crawls need CanCrawlSitemap and
            // share one message. Each failed check warns and returns without invoking the command.
            IEditionMediator mediator = IocContainer.GetEditionMediator();
            if (session.CrawlType == EnumCrawlType.FixedListOfUrls && !mediator.CanCrawlFreeUrlList) {
                string message = Strings.CommunityEditionCannotCrawlUrlsList;
                TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, Strings.MessageTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning));
                return;
            }
            if (session.CrawlType == EnumCrawlType.CrawlRobotsTxt && !mediator.CanCrawlSitemap) {
                string message = Strings.CommunityEditionCannotCrawlSitemapsOrRobots;
                TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, Strings.MessageTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning));
                return;
            }
            if (session.CrawlType == EnumCrawlType.CrawlSitemap && !mediator.CanCrawlSitemap) {
                string message = Strings.CommunityEditionCannotCrawlSitemapsOrRobots;
                TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, Strings.MessageTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning));
                return;
            }
            TheApp.Instance.Commands.Invoke(
                CommandType.CrawlAgain, session, null, StartProjectForm.StartMode.LoadProject,
                null, null, null, -1, null
            );
        }

        public override bool CanSurvivePrjChange {
            // The form stays open across project changes and relies on the BeforeProjectLoaded and
            // ProjectLoaded handlers to suspend processing and then rebind.
            get { return true; }
        }

        void miRenameSession_Click(object sender, EventArgs e) {
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            // Renaming is refused while the session has open clients, the same rule as removal.
            if (TheApp.Instance.SessionDataPool.HasClientsOpen(session)) {
                MessageBox.Show(this, Strings.MessageBodyCannotRenameCrawlSession, Strings.MessageTitleCannotRenameCrawlSession, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DataGridViewRow row = grid.CurrentRow;
            if (row == null) { return; }
            DataGridViewCell cell = row.Cells[colSessionName.Index];
            if (cell == null) { return; }
            // The grid uses EditProgrammatically, so this call is the only way into editing the
            // name cell. BeginEdit(true) selects the existing text.
            grid.CurrentCell = cell;
            grid.BeginEdit(true);
        }

        void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            if (e.ColumnIndex != colSessionName.Index) { return; }
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            // The name before the edit; grid_CellEndEdit compares against it.
            crawlingSessionOldName = session.SessionName;
            crawlingSessionOldNameSet = true;
        }

        void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex != colSessionName.Index) { return; }
            CrawlingSession session = GetRowCrawlSession();
            if (session == null) { return; }
            // String.Compare is case-sensitive, and a null old name against a non-null new name is
            // non-zero. Example: renaming "Site A" to "site a" stores an Update; leaving the name
            // as it was writes nothing.
            if (String.Compare(crawlingSessionOldName, session.SessionName) != 0) {
                var item = new DBBuilder.StorableItem(session, DBBuilder.StorableItem.StoreOp.Update);
                db.StoreItem(item);
            }
            crawlingSessionOldName = null;
            crawlingSessionOldNameSet = false;
        }
        #endregion
        #region ICrawlSessionViewer members
        public CrawlingSession CrawlSession {
            // Returns the session of the current row, or null when there is none.
            get { return GetRowCrawlSession(); }
        }

        public ISiteCrawler Crawler {
            // No crawler belongs to this view, so consumers of the viewer interface get null.
            get { return null; }
        }

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        protected void OnCountsComputed(CrawlCountsEventArgs e) {
            // The handler is copied to a local first, so an unsubscribe between the check and the
            // call cannot null it. BeginInvoke raises the event asynchronously, so the caller does
            // not wait for subscribers.
            EventHandler<CrawlCountsEventArgs> ea = CountsComputed;
            if (ea != null) {
                ea.BeginInvoke(this, e, null, null);
            }
        }

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        /// <summary>
        /// Raised synchronously on the calling thread, from grid_RowEnter.
        /// </summary>
        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e) {
            EventHandler<ItemEventArgs<CrawlingSession>> ea = SessionChanged;
            if (ea != null) {
                ea(this, e);
            }
        }
        #endregion

        void grid_RowEnter(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex == -1) { return; }
            // Reads the session from the entered row index, not from CurrentRow, which may still
            // point to the previous row while RowEnter runs.
            var session = grid.Rows[e.RowIndex].DataBoundItem as CrawlingSession;
            // If users are trying to delete this session while this callback runs we could
            // have some problems!
            SetButtonsStatus(contextMenuGrid.Items, !session.StillRunning && !session.BeingSaved);
            // Subscribers receive the session of the row just entered.
            OnSessionChanged(new ItemEventArgs<CrawlingSession>(session));
        }

        protected override void RefreshLocalizedContent() {
            base.RefreshLocalizedContent();
            // Re-applies the overlay texts after a language change, because they were copied from
            // Strings only once, in the constructor.
            emptySessionsGridC2A.LabelMessage = Strings.EmptySessionGridLabelMessage;
            emptySessionsGridC2A.LinkMessage = Strings.EmptyGridLinkMessage;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                    components = null;
                }
                if (emptySessionsGridC2A != null) {
                    // Unhooks the overlay's event before disposing it, so the form and the overlay
                    // no longer reference each other.
                    emptySessionsGridC2A.AddTheFirstItem -= EmptySessionsGridC2A_AddTheFirstItem;
                    emptySessionsGridC2A.Dispose();
                    emptySessionsGridC2A = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
