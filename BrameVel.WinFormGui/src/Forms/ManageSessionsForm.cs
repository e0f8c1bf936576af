/*
 * Lists the stored crawl sessions in a grid and turns the grid's context menu into the form's
 * action set. The constructor copies each menu item into an image-only toolbar button that relays
 * its clicks back to the item, and menu clicks hand off to the controller, which launches
 * commands. SetButtonsStatus decides which items are enabled by combining a requested flag with
 * the edition mediator's permissions. It is called on load, on row entry, on mouse down and on
 * session add, remove and clear events. Those events and deletion start post their UI changes
 * through the SynchronizationContext captured in the constructor. Renaming runs in three steps:
 * DoRenameSession opens the name cell, CellBeginEdit stores the old name, and CellEndEdit saves
 * through the controller only when the name has changed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Tools;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using System.Globalization;

namespace BrameVel.WinFormGui.Forms
{
	/// <summary>
	/// Implements the view interfaces through which the controller reads the selected session,
	/// reloads the grid and shows message boxes.
	/// </summary>
	public class ManageSessionsForm : TabFormView, IManageSessionsFormView, ICloseView
	{
		/// <summary>
		/// Created in the constructor with this form as its view; every menu action and edit save
		/// goes through it.
		/// </summary>
		private ManageSessionsFormController controller;

		bool crawlingSessionOldNameSet = false; // To prevent null pointer always warned - renaming a session
		/// <summary>
		/// Holds the session name from CellBeginEdit until CellEndEdit compares against it, and is
		/// null outside an edit.
		/// </summary>
		string crawlingSessionOldName = null;

		/// <summary>
		/// Posted delegates run on this context, which is taken from the thread that built the
		/// form.
		/// </summary>
		SynchronizationContext syncCtx;

		// A control which will either show a placeholder or the grid below, based on whether the grid is empty or not
		private EmptyControlC2A<DataGridView> emptySessionsGridC2A;

		/// <summary>
		/// EditMode is EditProgrammatically, so a cell enters edit mode only through the BeginEdit
		/// call in DoRenameSession.
		/// </summary>
		private BrameVel.WinFormGui.Controls.DataGridViewEx grid;
		private System.Windows.Forms.ToolStripMenuItem miRemoveSession;
		/// <summary>
		/// Master list of actions: the toolbar buttons are built from its items in order, and
		/// SetButtonsStatus always walks its items.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuGrid;
		private System.Windows.Forms.BindingSource crawlingSessionBindingSource;
		private System.Windows.Forms.ToolStripMenuItem miViewAsCrawlSession;
		private System.Windows.Forms.ToolStripMenuItem miViewAsSiteIndex;
		private System.Windows.Forms.ToolStripMenuItem miViewSessionRobotsTxt;
		private ToolStripSeparator miSeparator1;
		private ToolStripMenuItem miHtmlSuggestions;
		private ToolStripSeparator miSeparator2;
		private ToolStripMenuItem miUrlSuggestions;
		private ToolStripMenuItem miViewTabular;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem miCreateNewSitemap;
		private Label lblExplaination;
		private ToolStrip toolStrip;
		private ToolStripButton btnNewCrawl;
		private ToolStripSeparator vSep;
		private ToolStripMenuItem miGASuggestions;
		private ToolStripMenuItem miCustomFilter;
		private ToolStripMenuItem miCrawlAgain;
		private ToolStripSeparator miSeparator0;
		private ToolStripMenuItem miRenameSession;
		private ProgressBar progressBar;
		private ToolStripMenuItem miPerformanceSuggestions;
		private ToolStripMenuItem miReadabilitySuggestions;
		private ToolStripMenuItem miDataExtraction;
		private ToolStripMenuItem miInternationalSuggestions;
		private ToolStripMenuItem miLinksInspection;
		private ToolStripLabel tsLblTotSessions;
		private ToolStripTextBox tsTxtTotSessions;
		private ToolStripSeparator vSep2;
		private DataGridViewTextBoxColumn colId;
		private DataGridViewTextBoxColumn colSessionName;
		private DataGridViewTextBoxColumn colBaseUri;
		private DataGridViewTextBoxColumn colCrawlType;
		private DataGridViewTextBoxColumn FetchedUrls;
		private DataGridViewTextBoxColumn colStartDate;
		private DataGridViewTextBoxColumn EndDate;
		private DataGridViewTextBoxColumn colCrawlDuration;
		private DataGridViewTextBoxColumn colCompletionReason;
		private DataGridViewTextBoxColumn colDomain;
		private ToolStripMenuItem miImagesInspection;
		private System.ComponentModel.IContainer components = null;

		public ManageSessionsForm()
		{
			InitializeComponent();

			// #144: adding tool strip also where things are added to contextMenu :
			// -----

			toolStrip.SuspendLayout();

			// These can be used
			// 1. To pass actions to be invoked on the controller
			// 2. As background action superset for both the grid ctx menu and the tool strip

			foreach (ToolStripItem menuItem in this.contextMenuGrid.Items)
			{
				// Separators become 6x25 toolbar separators, and every other item becomes an
				// image-only button.
				if (menuItem.GetType() == typeof(ToolStripSeparator))
				{
					var separator = new ToolStripSeparator();
					separator.Size = new System.Drawing.Size(6, 25);
					toolStrip.Items.Add(separator);
				}
				else
				{
					// Note: ToolStripButton only can have image, enough for the current tool bar.
					// Note-2: giving btn.Tag the original menuItem to relay events to
					ToolStripButton btn = new ToolStripButton();
					btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
					btn.Image = menuItem.Image;
					btn.ImageTransparentColor = System.Drawing.Color.Magenta;
					btn.Size = new System.Drawing.Size(23, 22);
					btn.Text = menuItem.Text;
					btn.Enabled = menuItem.Enabled;
					btn.Name = menuItem.Name;
					// The button keeps its source menu item so btn_Click can raise that item's
					// Click, which reuses the menu's handler.
					btn.Tag = menuItem;
					btn.Click += new EventHandler(btn_Click);
					toolStrip.Items.Add(btn);
					menuItem.EnabledChanged += (s, e) => { btn.Enabled = menuItem.Enabled; };
				}
			}

			toolStrip.ResumeLayout(false);
			toolStrip.PerformLayout();
			// -----

			//Those Columns are mandatory :
			grid.MandatoryColumns = new List<object>() { colId, colSessionName, colBaseUri };

			/* Workaround for bug in .NET 2; has been originally fixed in Framework 4
			 * Source: http://msdn.microsoft.com/en-us/library/aa730879(VS.80).aspx */
			colId.Tag = "ManageSessions_colId";
			colSessionName.Tag = "ManageSessions_colSessionName";
			colBaseUri.Tag = "ManageSessions_colBaseUri";
			colCrawlType.Tag = "ManageSessions_colCrawlType";
			FetchedUrls.Tag = "ManageSessions_FetchedUrls";
			colStartDate.Tag = "ManageSessions_colStartDate";
			EndDate.Tag = "ManageSessions_EndDate";
			colCrawlDuration.Tag = "ManageSessions_colCrawlDuration";
			colCompletionReason.Tag = "ManageSessions_colCompletionReason";
			colDomain.Tag = "ManageSessions_colDomain";
			// Columns come only from the designer and bind by DataPropertyName, so binding the
			// session collection adds no extra columns.
			this.grid.AutoGenerateColumns = false;

			// Captured while the form is being built, so work posted later runs on that thread's
			// context.
			this.syncCtx = System.Threading.SynchronizationContext.Current;

			// Created after the columns are set up because the controller receives this fully
			// built view.
			controller = new ManageSessionsFormController(this);
			this.Controller = controller;

			// The wrapper watches the grid's rows and shows the placeholder message and link while
			// there are none.
			emptySessionsGridC2A = new EmptyControlC2A<DataGridView>(new RowDataGridViewWrapper(grid), controller)
			{
				LabelMessage = Strings.EmptySessionGridLabelMessage,
				LinkMessage = Strings.EmptyGridLinkMessage
			};

			// Removing the handler before adding it keeps a single subscription; removing a
			// handler that is not attached does nothing.
			emptySessionsGridC2A.AddTheFirstItem -= EmptySessionsGridC2A_AddTheFirstItem;
			emptySessionsGridC2A.AddTheFirstItem += EmptySessionsGridC2A_AddTheFirstItem;

			// Both the count label and its box raise the same help topic.
			this.tsLblTotSessions.Click += new EventHandler(tsLblTotSessions_Click);
			this.tsTxtTotSessions.Click += new EventHandler(tsLblTotSessions_Click);
		}

		private void tsLblTotSessions_Click(object sender, EventArgs e)
		{
			TheApp.Instance.RaiseVSSHelpEvent("ManageSessions_tsLblTotSessions");
		}

		public void instance_editionChanged(object sender, ItemEventArgs<IEditionMediator> e)
		{
			// If the event carries no mediator, the container's current one is used. Only the
			// edition-gated items are set here; the other items keep their state.
			IEditionMediator mediator = (e != null && e.Item != null) ? e.Item : IocContainer.GetEditionMediator();

			this.miUrlSuggestions.Enabled = mediator.CanLaunchUrlSugg;
			this.miGASuggestions.Enabled = mediator.CanLaunchGaSugg;
			this.miPerformanceSuggestions.Enabled = mediator.CanLaunchPerfSugg;
			this.miReadabilitySuggestions.Enabled = mediator.CanLaunchReadSugg;
			this.miInternationalSuggestions.Enabled = mediator.CanLaunchIntSugg;
			this.miCustomFilter.Enabled = mediator.CanUseCustomFilters;
			this.miDataExtraction.Enabled = mediator.CanExtractData;
			this.miLinksInspection.Enabled = mediator.CanLaunchLinksInspector;
			this.miImagesInspection.Enabled = mediator.CanLaunchImagesInspector;
		}

		private void EmptySessionsGridC2A_AddTheFirstItem(object sender, EventArgs e)
		{
			TheApp.Instance.Commands.Invoke(CommandType.NewCrawl);
		}

		public void sessionDeletionHelper_DeletionStarted(object sender, EventArgs e)
		{
			// While a deletion runs, all menu items and their buttons are disabled and the bar is
			// shown; the session event handlers below hide the bar and enable the items again.
			syncCtx.SafePost(delegate
			{
				SetButtonsStatus(contextMenuGrid.Items, false);
				this.progressBar.Show();
			}, null);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// A deletion started before this form opened is reflected at load: the items start
			// disabled and the bar is visible.
			var helper = TheApp.Instance.SessionDeletionHelper;
			bool pending = helper.Deleting;
			this.SetButtonsStatus(contextMenuGrid.Items, !pending);
			if (pending)
			{
				this.progressBar.Show();
			}
		}

		public override bool ShouldIBeActivated(object parameter)
		{
			return true;
		}

		/// <summary>
		/// Set the status of the buttons depending on the state request, plus other conditions
		/// </summary>
		/// <param name="items"></param>
		/// <param name="enable"></param>
		private void SetButtonsStatus(ToolStripItemCollection items, bool enable)
		{
			// The "add new" button creates a new project and a new session ... irrespectively to the edition
			this.btnNewCrawl.Enabled = true;

			// An edition-gated item is only ever disabled here. When the edition allows it, it
			// falls through to the else branch and takes the requested flag.
			IEditionMediator editMediator = IocContainer.GetEditionMediator();

			// Example: with enable=true and CanLaunchGaSugg false, miGASuggestions becomes false
			// and the other items true. With enable=false every item becomes false. btnNewCrawl
			// stays true in both cases.
			foreach (ToolStripItem menuItem in items)
			{
				if (this.miUrlSuggestions == menuItem && !editMediator.CanLaunchUrlSugg)
				{
					this.miUrlSuggestions.Enabled = false;
				}
				else if (this.miGASuggestions == menuItem && !editMediator.CanLaunchGaSugg)
				{
					this.miGASuggestions.Enabled = false;
				}
				else if (this.miPerformanceSuggestions == menuItem && !editMediator.CanLaunchPerfSugg)
				{
					this.miPerformanceSuggestions.Enabled = false;
				}
				else if (this.miReadabilitySuggestions == menuItem && !editMediator.CanLaunchReadSugg)
				{
					this.miReadabilitySuggestions.Enabled = false;
				}
				else if (this.miInternationalSuggestions == menuItem && !editMediator.CanLaunchIntSugg)
				{
					this.miInternationalSuggestions.Enabled = false;
				}
				else if (this.miCustomFilter == menuItem && !editMediator.CanUseCustomFilters)
				{
					this.miCustomFilter.Enabled = false;
				}
				else if (this.miDataExtraction == menuItem && !editMediator.CanExtractData)
				{
					this.miDataExtraction.Enabled = false;
				}
				else if (this.miLinksInspection == menuItem && !editMediator.CanLaunchLinksInspector)
				{
					this.miLinksInspection.Enabled = false;
				}
				else if (this.miImagesInspection == menuItem && !editMediator.CanLaunchImagesInspector)
				{
					this.miImagesInspection.Enabled = false;
				}
				else
				{
					// Separators have no enabled state worth changing; the buttons follow their
					// items through the EnabledChanged handlers set in the constructor.
					if (menuItem.GetType() == typeof(ToolStripSeparator))
					{
						continue;
					}

					menuItem.Enabled = enable;
				}
			}
		}

		private void btn_Click(object sender, EventArgs e)
		{
			ToolStripItem tsi = sender as ToolStripItem;
			if (tsi == null) return;
			// A button built in the constructor carries its menu item in Tag; any sender without
			// one is ignored.
			ToolStripItem target = tsi.Tag as ToolStripItem;
			if (target == null) return;
			FireEvent(target, "Click", new EventArgs());
		}

		/// <summary>
		/// Raises an event by calling the target's non-public instance method named "On" plus the
		/// event name. For example, "Click" finds ToolStripItem's protected OnClick, which runs the
		/// item's Click handlers. It throws ArgumentException when no such method exists.
		/// </summary>
		public static void FireEvent(object targetObject, string eventName, EventArgs e)
		{
			// Using reflection to find the method in object
			string methodName = "On" + eventName;
			MethodInfo methodOfEvent = targetObject.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic);
			if (methodOfEvent == null) throw new ArgumentException("Cannot find event thrower named " + methodName);
			// Calling the method
			methodOfEvent.Invoke(targetObject, new object[] { e });
		}

		private void btnNewCrawl_Click(object sender, EventArgs e)
		{
			controller.NewCrawl();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The base closing logic runs first, and then the controller is told the form has
			// closed. Mono's grid stays bound to the application's sessions when it is disposed and
			// fails on their next removal, which then reaches no later handler: it is unbound here.
			base.OnFormClosed(e);
			this.controller.OnFormClosed();
			if (Type.GetType("Mono.Runtime") != null) this.grid.DataSource = null;
		}

		#region BrameVel.WinFormGui.GuiInterfaces.ICloseView Membri di

		public void CloseForm()
		{
		}
		#endregion

		public void DisposeForm()
		{
		}

		public bool IsFormDisposed
		{
			get { return this.IsDisposed; }
		}

		public bool IsSomethingDisposed()
		{
			return false;
		}

		public void LoadSessions()
		{
			// Binds the grid straight to the application's session collection, replacing the
			// designer's binding source.
			BrameVel.WinFormGui.ObjectModel.SessionCollection sessions = TheApp.Instance.Sessions as BrameVel.WinFormGui.ObjectModel.SessionCollection;

			this.grid.DataSource = sessions;
			SafeGui.SetToolStripItemText(toolStrip, tsTxtTotSessions, 
				sessions.Count.ToString(CultureInfo.CurrentCulture));

			// With no sessions, every item except the new-crawl button is disabled.
			if (sessions.Count == 0)
			{
				this.SetButtonsStatus(contextMenuGrid.Items, false);
			}
		}

		public void Sessions_ItemAdded(object sender, ItemChangedEventArgs<CrawlingSession> e)
		{
			// The count is taken from the grid's rows when the event fires and set through SafeGui
			// rather than posted.
			SafeGui.SetToolStripItemText(toolStrip, tsTxtTotSessions, 
				this.grid.Rows.Count.ToString(CultureInfo.CurrentCulture));

			syncCtx.SafePost(delegate(object obj)
			{
				// This item has been added potentially within a job which was already 
				// setting buttons false. Let's re-enable them
				SetButtonsStatus(contextMenuGrid.Items, true);

				progressBar.Hide();
			}, null);
		}

		public void Sessions_ItemRemoved(object sender, ItemChangedEventArgs<CrawlingSession> e)
		{
			// The row count is read once and captured, so the posted delegate uses the value from
			// event time. Example: removing the last session gives 0, which disables the items.
			int gridRowsCount = this.grid.Rows.Count;
			// Mono never enters the row left current after a removal, so it is entered here.
			if (Type.GetType("Mono.Runtime") != null && this.grid.CurrentRow != null) grid_RowEnter(this.grid, new DataGridViewCellEventArgs(0, this.grid.CurrentRow.Index));

			SafeGui.SetToolStripItemText(toolStrip, tsTxtTotSessions, gridRowsCount.ToString(CultureInfo.CurrentCulture));

			syncCtx.SafePost(delegate(object obj)
			{
				SetButtonsStatus(contextMenuGrid.Items, gridRowsCount != 0);

				progressBar.Hide();
			}, null);
		}

		public void Sessions_ItemsCleared(object sender, ItemChangedEventArgs<CrawlingSession> e)
		{
			// A cleared collection always means zero sessions, so the items are disabled without
			// reading the grid.
			SafeGui.SetToolStripItemText(toolStrip, tsTxtTotSessions, 0.ToString(CultureInfo.CurrentCulture));

			syncCtx.SafePost(delegate(object obj)
			{
				SetButtonsStatus(contextMenuGrid.Items, false);

				progressBar.Hide();
			}, null);
		}

		private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Enum values are replaced by display text from the other controllers, and
			// FormattingApplied stops any further conversion. Null values keep the default
			// formatting.
			if (e.ColumnIndex == this.colCompletionReason.Index && e.Value != null)
			{
				CompletionReason cr = (CompletionReason)e.Value;
				e.Value = SessionHeadDescriptorController.GetTextualCompletionReason(cr);
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == this.colCrawlType.Index && e.Value != null)
			{
				EnumCrawlType ct = (EnumCrawlType)e.Value;
				e.Value = CrawlSessionWindowController.GetTextualCrawlType(ct);
				e.FormattingApplied = true;
			}
		}

		private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Clicks on headers report index -1 and are ignored.
			if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

			CrawlingSession curSession = this.grid.Rows[e.RowIndex].DataBoundItem as CrawlingSession;

			// A session that is still running or being saved disables every item; otherwise the
			// items are enabled, subject to the edition. A right click also shows the menu.
			SetButtonsStatus(contextMenuGrid.Items, !curSession.StillRunning && !curSession.BeingSaved);

			if (e.Button == MouseButtons.Right)
			{
				this.SetCellContextMenu(e, this.grid, this.contextMenuGrid);
			}
		}

		/// <summary>
		/// When right-clicking (no matter if one or more rows are selected)
		/// be sure that the current cell is the one on which you clicked.
		/// </summary>
		private void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
		{
			/*move the selection to the cell over which we right-clicked, 
			 * because the default behavior is to use the top left visible row as current cell*/
			grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

			// If cells are on non-data bounded columns, no menu is set up
			if (!grid.Columns[e.ColumnIndex].IsDataBound) return;
			// Get the mouse position (relative to the form)
			System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

			// The cell rectangle is in grid coordinates and e.X and e.Y are offsets within the
			// cell, so their sum is the click point. Example: a cell at (100,40) clicked at (5,7)
			// opens the menu at (105,47).
			contextMenu.Show(grid, new System.Drawing.Point(
				r.Left + e.X,
				r.Top + e.Y));
		}

		/// <summary>
		/// Returns null when there is no current row or its bound item is not a CrawlingSession.
		/// The edit handlers and the CrawlSession property depend on this.
		/// </summary>
		public CrawlingSession GetRowCrawlSession()
		{
			// Get the selected rows : grid is in ReadOnly Mode
			DataGridViewRow dgvSelRow = this.grid.CurrentRow;

			if (dgvSelRow == null)
				return null; // It is possible that there is no current row...

			CrawlingSession crawlSession = this.grid.Rows[dgvSelRow.Index].DataBoundItem as CrawlingSession;
			return crawlSession;
		}

		private void miRemoveSession_Click(object sender, EventArgs e)
		{
			controller.RemoveSession();
		}

		private void miViewAsCrawlSession_Click(object sender, EventArgs e)
		{
			// Each view, report and suggestion item only picks a CommandType; the controller
			// launches the command.
			controller.LaunchCommand(CommandType.ViewSession);
		}

		private void miViewAsSiteIndex_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.ViewIndex);
		}

		private void miViewTabular_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.ViewTabular);
		}

		private void miViewSessionRobotsTxt_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.ViewStoredRobotsTxt);
		}

		private void miCreateNewSitemap_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.SitemapCreate);
		}

		private void miHtmlSuggestions_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.HtmlSuggestions);
		}

		private void miUrlSuggestions_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.UrlSuggestions);
		}

		private void miGASuggestions_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.GASuggestions);
		}

		private void miReadabilitySuggestions_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.Readability);
		}

		private void miPerformanceSuggestions_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.PerfSuggestions);
		}

		private void miInternationalSuggestions_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.InternationalSuggestions);
		}

		private void miCustomFilter_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.FilterCustom);
		}

		private void miDataExtraction_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.DataExtraction);
		}

		private void miImagesInspection_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.ImagesInspection);
		}

		private void miLinksInspection_Click(object sender, EventArgs e)
		{
			controller.LaunchCommand(CommandType.LinksInspection);
		}

		private void miCrawlAgain_Click(object sender, EventArgs e)
		{
			controller.CrawlAgain();
		}

		public override bool CanSurvivePrjChange { get { return true; } }

		private void miRenameSession_Click(object sender, EventArgs e)
		{
			controller.RenameSession();
		}

		public void DoRenameSession()
		{
			// The grid accepts programmatic edits only, so this opens the name cell of the current
			// row; BeginEdit(true) selects its text.
			DataGridViewRow dgvSelRow = this.grid.CurrentRow;

			if (dgvSelRow == null)
			{
				return;
			}

			DataGridViewCell cell = dgvSelRow.Cells[this.colSessionName.Index];

			if (cell == null)
			{ // if the cell is null, exit
				return;
			}

			// Enter in edit mode for this cell
			this.grid.CurrentCell = cell;
			this.renaming = true;
			this.grid.BeginEdit(true);
			this.renaming = false;
		}

		/// <summary>
		/// True only while DoRenameSession begins its edit: Mono's grid begins one on a click on the
		/// current cell whatever its EditMode, and under Mono no other is let begin.
		/// </summary>
		private bool renaming;

		private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (Type.GetType("Mono.Runtime") != null && !this.renaming)
			{
				e.Cancel = true;
				return;
			}
			// Only the name column is tracked, because it is the only one opened for editing.
			if (e.ColumnIndex != this.colSessionName.Index)
			{
				return;
			}

			CrawlingSession cs = GetRowCrawlSession();

			if (cs == null)
			{
				return;
			}

			this.crawlingSessionOldName = cs.SessionName;
			crawlingSessionOldNameSet = true;
		}

		private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex != this.colSessionName.Index)
			{
				return;
			}

			CrawlingSession cs = GetRowCrawlSession();

			if (cs == null)
			{
				return;
			}

			// string.Compare is culture-sensitive and case-sensitive, so renaming "Home" to "home"
			// saves the change, while an unchanged name causes no update.
			if (string.Compare(crawlingSessionOldName, cs.SessionName) != 0)
			{
				controller.UpdateItem(cs);
			}

			// Reset so the next edit starts with no stale name.
			this.crawlingSessionOldName = null;
			this.crawlingSessionOldNameSet = false;
		}

		public CrawlingSession CrawlSession
		{
			get
			{
				// Reads the current row on each access rather than storing a session.
				return GetRowCrawlSession();
			}

			set
			{
			}
		}

		private void grid_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Entering a row recomputes item states for that session and tells the controller
			// which session is selected. While a removed session's row goes, Mono enters a row
			// past the end of the list, which has no session.
			if (e.RowIndex == -1) return;

			CrawlingSession cs = this.grid.Rows[e.RowIndex].DataBoundItem as CrawlingSession;
			if (cs == null) return;

			SetButtonsStatus(contextMenuGrid.Items, !cs.StillRunning && !cs.BeingSaved);

			controller.OnSessionChanged(new ItemEventArgs<CrawlingSession>(cs));
		}

		public override void RefreshLocalizedContent()
		{
			base.RefreshLocalizedContent();

			// Re-reads the placeholder texts after the UI language changes.
			this.emptySessionsGridC2A.LabelMessage = Strings.EmptySessionGridLabelMessage;
			this.emptySessionsGridC2A.LinkMessage = Strings.EmptyGridLinkMessage;
		}

		public void ShowWarningMessageBox(string title, string message)
		{
			TheApp.Instance.ShowMessageBox(() =>
				MessageBox.Show(this, message, title,
					MessageBoxButtons.OK, MessageBoxIcon.Warning));
		}

		public void ShowStopMessageBox(string title, string message)
		{
			TheApp.Instance.ShowMessageBox(() =>
				MessageBox.Show(this, message, title,
					MessageBoxButtons.OK, MessageBoxIcon.Hand));
		}

		public bool ShowYesNoMessageBox(string title, string message)
		{
			DialogResult dialogResult = DialogResult.None;
			TheApp.Instance.ShowMessageBox(() =>
				dialogResult = MessageBox.Show(this, message, title,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question));

			// Returns true only when Yes was chosen. Any other result, including None when no box
			// ran, gives false.
			if (DialogResult.Yes == dialogResult) return true; else return false;
		}

		/// <summary>
		/// Besides the designer components, this unsubscribes and disposes the placeholder wrapper
		/// before the base disposes the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
					components = null;
				}

				if (emptySessionsGridC2A != null)
				{
					emptySessionsGridC2A.AddTheFirstItem -= EmptySessionsGridC2A_AddTheFirstItem;
					emptySessionsGridC2A.Dispose();
					emptySessionsGridC2A = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls. The grid has ten columns bound by property name, single full-row
		/// selection and row numbers. The order of the context menu items sets the order of the
		/// toolbar buttons, and the progress bar uses marquee style.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageSessionsForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			this.grid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
			this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSessionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colBaseUri = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCrawlType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FetchedUrls = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.EndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCrawlDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCompletionReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDomain = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.crawlingSessionBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.miRemoveSession = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miCrawlAgain = new System.Windows.Forms.ToolStripMenuItem();
			this.miSeparator0 = new System.Windows.Forms.ToolStripSeparator();
			this.miViewAsCrawlSession = new System.Windows.Forms.ToolStripMenuItem();
			this.miViewAsSiteIndex = new System.Windows.Forms.ToolStripMenuItem();
			this.miViewTabular = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.miHtmlSuggestions = new System.Windows.Forms.ToolStripMenuItem();
			this.miUrlSuggestions = new System.Windows.Forms.ToolStripMenuItem();
			this.miImagesInspection = new System.Windows.Forms.ToolStripMenuItem();
			this.miLinksInspection = new System.Windows.Forms.ToolStripMenuItem();
			this.miPerformanceSuggestions = new System.Windows.Forms.ToolStripMenuItem();
			this.miInternationalSuggestions = new System.Windows.Forms.ToolStripMenuItem();
			this.miGASuggestions = new System.Windows.Forms.ToolStripMenuItem();
			this.miReadabilitySuggestions = new System.Windows.Forms.ToolStripMenuItem();
			this.miDataExtraction = new System.Windows.Forms.ToolStripMenuItem();
			this.miCustomFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.miSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.miCreateNewSitemap = new System.Windows.Forms.ToolStripMenuItem();
			this.miViewSessionRobotsTxt = new System.Windows.Forms.ToolStripMenuItem();
			this.miSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.miRenameSession = new System.Windows.Forms.ToolStripMenuItem();
			this.lblExplaination = new System.Windows.Forms.Label();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.tsLblTotSessions = new System.Windows.Forms.ToolStripLabel();
			this.tsTxtTotSessions = new System.Windows.Forms.ToolStripTextBox();
			this.vSep = new System.Windows.Forms.ToolStripSeparator();
			this.btnNewCrawl = new System.Windows.Forms.ToolStripButton();
			this.vSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.crawlingSessionBindingSource)).BeginInit();
			this.contextMenuGrid.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToOrderColumns = true;
			this.grid.AllowUserToResizeRows = false;
			resources.ApplyResources(this.grid, "grid");
			this.grid.AutoGenerateColumns = false;
			this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colId,
			this.colSessionName,
			this.colBaseUri,
			this.colCrawlType,
			this.FetchedUrls,
			this.colStartDate,
			this.EndDate,
			this.colCrawlDuration,
			this.colCompletionReason,
			this.colDomain});
			this.grid.DataSource = this.crawlingSessionBindingSource;
			this.grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.grid.EnableColumnsSelection = true;
			this.grid.MandatoryColumns = null;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.RowContextMenu = null;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.ShowRowNumbers = true;
			this.grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grid_CellBeginEdit);
			this.grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellEndEdit);
			this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
			this.grid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
			this.grid.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_RowEnter);
			// 
			// colId
			// 
			this.colId.DataPropertyName = "Id";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colId.DefaultCellStyle = dataGridViewCellStyle1;
			this.colId.FillWeight = 50F;
			resources.ApplyResources(this.colId, "colId");
			this.colId.Name = "colId";
			this.colId.ReadOnly = true;
			// 
			// colSessionName
			// 
			this.colSessionName.DataPropertyName = "SessionName";
			resources.ApplyResources(this.colSessionName, "colSessionName");
			this.colSessionName.Name = "colSessionName";
			// 
			// colBaseUri
			// 
			this.colBaseUri.DataPropertyName = "BaseUri";
			this.colBaseUri.FillWeight = 200F;
			resources.ApplyResources(this.colBaseUri, "colBaseUri");
			this.colBaseUri.Name = "colBaseUri";
			// 
			// colCrawlType
			// 
			this.colCrawlType.DataPropertyName = "CrawlType";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colCrawlType.DefaultCellStyle = dataGridViewCellStyle2;
			this.colCrawlType.FillWeight = 200F;
			resources.ApplyResources(this.colCrawlType, "colCrawlType");
			this.colCrawlType.Name = "colCrawlType";
			// 
			// FetchedUrls
			// 
			this.FetchedUrls.DataPropertyName = "FetchedUrls";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.FetchedUrls.DefaultCellStyle = dataGridViewCellStyle3;
			this.FetchedUrls.FillWeight = 50F;
			resources.ApplyResources(this.FetchedUrls, "FetchedUrls");
			this.FetchedUrls.Name = "FetchedUrls";
			// 
			// colStartDate
			// 
			this.colStartDate.DataPropertyName = "StartDate";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colStartDate.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.colStartDate, "colStartDate");
			this.colStartDate.Name = "colStartDate";
			// 
			// EndDate
			// 
			this.EndDate.DataPropertyName = "EndDate";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.EndDate.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.EndDate, "EndDate");
			this.EndDate.Name = "EndDate";
			// 
			// colCrawlDuration
			// 
			this.colCrawlDuration.DataPropertyName = "CrawlDuration";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.colCrawlDuration.DefaultCellStyle = dataGridViewCellStyle6;
			resources.ApplyResources(this.colCrawlDuration, "colCrawlDuration");
			this.colCrawlDuration.Name = "colCrawlDuration";
			this.colCrawlDuration.ReadOnly = true;
			// 
			// colCompletionReason
			// 
			this.colCompletionReason.DataPropertyName = "CompletionReason";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colCompletionReason.DefaultCellStyle = dataGridViewCellStyle7;
			this.colCompletionReason.FillWeight = 200F;
			resources.ApplyResources(this.colCompletionReason, "colCompletionReason");
			this.colCompletionReason.Name = "colCompletionReason";
			// 
			// colDomain
			// 
			this.colDomain.DataPropertyName = "Domain";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colDomain.DefaultCellStyle = dataGridViewCellStyle8;
			resources.ApplyResources(this.colDomain, "colDomain");
			this.colDomain.Name = "colDomain";
			// 
			// crawlingSessionBindingSource
			// 
			this.crawlingSessionBindingSource.DataSource = typeof(BrameVel.Spider.DB.Entities.CrawlingSession);
			// 
			// miRemoveSession
			// 
			resources.ApplyResources(this.miRemoveSession, "miRemoveSession");
			this.miRemoveSession.Name = "miRemoveSession";
			this.miRemoveSession.Click += new System.EventHandler(this.miRemoveSession_Click);
			// 
			// contextMenuGrid
			// 
			this.contextMenuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.miCrawlAgain,
			this.miSeparator0,
			this.miViewAsCrawlSession,
			this.miViewAsSiteIndex,
			this.miViewTabular,
			this.toolStripSeparator1,
			this.miHtmlSuggestions,
			this.miUrlSuggestions,
			this.miImagesInspection,
			this.miLinksInspection,
			this.miPerformanceSuggestions,
			this.miReadabilitySuggestions,
			this.miInternationalSuggestions,
			this.miGASuggestions,
			this.miDataExtraction,
			this.miCustomFilter,
			this.miSeparator1,
			this.miCreateNewSitemap,
			this.miViewSessionRobotsTxt,
			this.miSeparator2,
			this.miRenameSession,
			this.miRemoveSession});
			this.contextMenuGrid.Name = "contextMenuGrid";
			resources.ApplyResources(this.contextMenuGrid, "contextMenuGrid");
			// 
			// miCrawlAgain
			// 
			this.miCrawlAgain.Image = global::BrameVel.WinFormGui.Properties.Resources.CrawlAgain;
			this.miCrawlAgain.Name = "miCrawlAgain";
			resources.ApplyResources(this.miCrawlAgain, "miCrawlAgain");
			this.miCrawlAgain.Click += new System.EventHandler(this.miCrawlAgain_Click);
			// 
			// miSeparator0
			// 
			this.miSeparator0.Name = "miSeparator0";
			resources.ApplyResources(this.miSeparator0, "miSeparator0");
			// 
			// miViewAsCrawlSession
			// 
			this.miViewAsCrawlSession.Image = global::BrameVel.WinFormGui.Properties.Resources.OrgChartHS;
			this.miViewAsCrawlSession.Name = "miViewAsCrawlSession";
			resources.ApplyResources(this.miViewAsCrawlSession, "miViewAsCrawlSession");
			this.miViewAsCrawlSession.Click += new System.EventHandler(this.miViewAsCrawlSession_Click);
			// 
			// miViewAsSiteIndex
			// 
			this.miViewAsSiteIndex.Image = global::BrameVel.WinFormGui.Properties.Resources.Control_TreeView;
			this.miViewAsSiteIndex.Name = "miViewAsSiteIndex";
			resources.ApplyResources(this.miViewAsSiteIndex, "miViewAsSiteIndex");
			this.miViewAsSiteIndex.Click += new System.EventHandler(this.miViewAsSiteIndex_Click);
			// 
			// miViewTabular
			// 
			this.miViewTabular.Image = global::BrameVel.WinFormGui.Properties.Resources.TableHS;
			this.miViewTabular.Name = "miViewTabular";
			resources.ApplyResources(this.miViewTabular, "miViewTabular");
			this.miViewTabular.Click += new System.EventHandler(this.miViewTabular_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// miHtmlSuggestions
			// 
			this.miHtmlSuggestions.Image = global::BrameVel.WinFormGui.Properties.Resources.XmlFile;
			this.miHtmlSuggestions.Name = "miHtmlSuggestions";
			resources.ApplyResources(this.miHtmlSuggestions, "miHtmlSuggestions");
			this.miHtmlSuggestions.Click += new System.EventHandler(this.miHtmlSuggestions_Click);
			// 
			// miUrlSuggestions
			// 
			this.miUrlSuggestions.Image = global::BrameVel.WinFormGui.Properties.Resources.Navpath;
			this.miUrlSuggestions.Name = "miUrlSuggestions";
			resources.ApplyResources(this.miUrlSuggestions, "miUrlSuggestions");
			this.miUrlSuggestions.Click += new System.EventHandler(this.miUrlSuggestions_Click);
			// 
			// miImagesInspection
			// 
			this.miImagesInspection.Image = global::BrameVel.WinFormGui.Images.ImgResources.Resource_Bitmap_16x16;
			this.miImagesInspection.Name = "miImagesInspection";
			resources.ApplyResources(this.miImagesInspection, "miImagesInspection");
			this.miImagesInspection.Click += new System.EventHandler(this.miImagesInspection_Click);
			// 
			// miLinksInspection
			// 
			this.miLinksInspection.Image = global::BrameVel.WinFormGui.Images.ImgResources.link_inspector_16_img;
			this.miLinksInspection.Name = "miLinksInspection";
			resources.ApplyResources(this.miLinksInspection, "miLinksInspection");
			this.miLinksInspection.Click += new System.EventHandler(this.miLinksInspection_Click);
			// 
			// miPerformanceSuggestions
			// 
			this.miPerformanceSuggestions.Image = global::BrameVel.WinFormGui.Images.ImgResources._1522_stop_watch_16x16;
			this.miPerformanceSuggestions.Name = "miPerformanceSuggestions";
			resources.ApplyResources(this.miPerformanceSuggestions, "miPerformanceSuggestions");
			this.miPerformanceSuggestions.Click += new System.EventHandler(this.miPerformanceSuggestions_Click);
			// 
			// miInternationalSuggestions
			// 
			this.miInternationalSuggestions.Image = global::BrameVel.WinFormGui.Images.ImgResources.intsugg_16;
			this.miInternationalSuggestions.Name = "miInternationalSuggestions";
			resources.ApplyResources(this.miInternationalSuggestions, "miInternationalSuggestions");
			this.miInternationalSuggestions.Click += new System.EventHandler(this.miInternationalSuggestions_Click);
			// 
			// miGASuggestions
			// 
			this.miGASuggestions.Image = global::BrameVel.WinFormGui.Properties.Resources.GAimg;
			this.miGASuggestions.Name = "miGASuggestions";
			resources.ApplyResources(this.miGASuggestions, "miGASuggestions");
			this.miGASuggestions.Click += new System.EventHandler(this.miGASuggestions_Click);
			// 
			// miReadabilitySuggestions
			// 
			this.miReadabilitySuggestions.Image = global::BrameVel.WinFormGui.Images.ImgResources.spectacles_16_img;
			this.miReadabilitySuggestions.Name = "miReadabilitySuggestions";
			resources.ApplyResources(this.miReadabilitySuggestions, "miReadabilitySuggestions");
			this.miReadabilitySuggestions.Click += new System.EventHandler(this.miReadabilitySuggestions_Click);
			// 
			// miDataExtraction
			// 
			this.miDataExtraction.Image = global::BrameVel.WinFormGui.Properties.Resources.PickAxe16;
			this.miDataExtraction.Name = "miDataExtraction";
			resources.ApplyResources(this.miDataExtraction, "miDataExtraction");
			this.miDataExtraction.Click += new System.EventHandler(this.miDataExtraction_Click);
			// 
			// miCustomFilter
			// 
			this.miCustomFilter.Image = global::BrameVel.WinFormGui.Properties.Resources.Filter16;
			this.miCustomFilter.Name = "miCustomFilter";
			resources.ApplyResources(this.miCustomFilter, "miCustomFilter");
			this.miCustomFilter.Click += new System.EventHandler(this.miCustomFilter_Click);
			// 
			// miSeparator1
			// 
			this.miSeparator1.Name = "miSeparator1";
			resources.ApplyResources(this.miSeparator1, "miSeparator1");
			// 
			// miCreateNewSitemap
			// 
			this.miCreateNewSitemap.Image = global::BrameVel.WinFormGui.Properties.Resources.SitemapNew;
			this.miCreateNewSitemap.Name = "miCreateNewSitemap";
			resources.ApplyResources(this.miCreateNewSitemap, "miCreateNewSitemap");
			this.miCreateNewSitemap.Click += new System.EventHandler(this.miCreateNewSitemap_Click);
			// 
			// miViewSessionRobotsTxt
			// 
			this.miViewSessionRobotsTxt.Image = global::BrameVel.WinFormGui.Properties.Resources.Robby_Stored_16;
			this.miViewSessionRobotsTxt.Name = "miViewSessionRobotsTxt";
			resources.ApplyResources(this.miViewSessionRobotsTxt, "miViewSessionRobotsTxt");
			this.miViewSessionRobotsTxt.Click += new System.EventHandler(this.miViewSessionRobotsTxt_Click);
			// 
			// miSeparator2
			// 
			this.miSeparator2.Name = "miSeparator2";
			resources.ApplyResources(this.miSeparator2, "miSeparator2");
			// 
			// miRenameSession
			// 
			this.miRenameSession.Image = global::BrameVel.WinFormGui.Images.ImgResources.PencilTool_16x16;
			this.miRenameSession.Name = "miRenameSession";
			resources.ApplyResources(this.miRenameSession, "miRenameSession");
			this.miRenameSession.Click += new System.EventHandler(this.miRenameSession_Click);
			// 
			// lblExplaination
			// 
			resources.ApplyResources(this.lblExplaination, "lblExplaination");
			this.lblExplaination.Name = "lblExplaination";
			// 
			// toolStrip
			// 
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsLblTotSessions,
			this.tsTxtTotSessions,
			this.vSep,
			this.btnNewCrawl,
			this.vSep2});
			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.Name = "toolStrip";
			// 
			// tsLblTotSessions
			// 
			this.tsLblTotSessions.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
			this.tsLblTotSessions.Name = "tsLblTotSessions";
			resources.ApplyResources(this.tsLblTotSessions, "tsLblTotSessions");
			// 
			// tsTxtTotSessions
			// 
			this.tsTxtTotSessions.Name = "tsTxtTotSessions";
			this.tsTxtTotSessions.ReadOnly = true;
			resources.ApplyResources(this.tsTxtTotSessions, "tsTxtTotSessions");
			// 
			// vSep
			// 
			this.vSep.Name = "vSep";
			resources.ApplyResources(this.vSep, "vSep");
			// 
			// btnNewCrawl
			// 
			this.btnNewCrawl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnNewCrawl.Image = global::BrameVel.WinFormGui.Properties.Resources.PlayHS;
			resources.ApplyResources(this.btnNewCrawl, "btnNewCrawl");
			this.btnNewCrawl.Name = "btnNewCrawl";
			this.btnNewCrawl.Click += new System.EventHandler(this.btnNewCrawl_Click);
			// 
			// vSep2
			// 
			this.vSep2.Name = "vSep2";
			resources.ApplyResources(this.vSep2, "vSep2");
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.MarqueeAnimationSpeed = 10;
			this.progressBar.Name = "progressBar";
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			// 
			// ManageSessionsForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.lblExplaination);
			this.Controls.Add(this.grid);
			this.Name = "ManageSessionsForm";
			this.Controls.SetChildIndex(this.grid, 0);
			this.Controls.SetChildIndex(this.lblExplaination, 0);
			this.Controls.SetChildIndex(this.toolStrip, 0);
			this.Controls.SetChildIndex(this.progressBar, 0);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.crawlingSessionBindingSource)).EndInit();
			this.contextMenuGrid.ResumeLayout(false);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
