/*
 * Shows crawled pages with HTTP errors or warnings in a read-only grid and hands every user action
 * to a controller, which decides what is listed and what the actions do. The controller fills the
 * grid through SortableBind or AddIssue, updates the toolbar counters, and reads the two toggle
 * buttons to filter. Each toggle change asks the controller to rebind. A right-click on a data
 * cell makes that row current, asks the controller which menu entries suit the page, maps them to
 * menu items and shows the menu at the mouse. Cell formatting turns the bound status code into
 * text, an icon and a tooltip. Every handler uses the controller without a null check, so the
 * Controller property must be set before the window raises events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using Strings = BrameVel.WinFormGui.Resources.Strings;

namespace BrameVel.WinFormGui.Tools
    {
        /// <summary>
        /// Window displaying errors and warnings
        /// </summary>
        public class HttpIssuesWindow : ToolWindow, IHttpIssuesWindowView, BrameVel.WinFormGui.GuiInterfaces.ICloseView, BrameVel.WinFormGui.Forms.IView
            {
                /// <summary>
                /// Set only through the Controller property, which casts to this type.
                /// </summary>
                private HttpIssuesWindowController controller;
                /// <summary>
                /// Documents collection DataGrid
                /// </summary>
                private DataGridViewEx               dataGrid;
                /// <summary>
                /// Starts checked and flips on each click, so errors and warnings are both listed
                /// until the user turns one off.
                /// </summary>
                private System.Windows.Forms.ToolStripButton tsBtnErrors;
                private System.Windows.Forms.ToolStripButton tsBtnWarnings;
                private System.Windows.Forms.ToolStrip       toolStrip;
                private System.Windows.Forms.ToolStripLabel  tsLabelIssuesFound;
                private System.Windows.Forms.ToolStripTextBox tsTxtIssuesFound;
                /// <summary>
                /// Built with the components container, so Dispose releases it together with its
                /// nine items.
                /// </summary>
                private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
                private System.Windows.Forms.ToolStripMenuItem miGoToReferrerUrl;
                private System.Windows.Forms.ToolStripMenuItem miGoToLocationUrl;
                private System.Windows.Forms.ToolStripMenuItem miBrowseReferrerUrl;
                private System.Windows.Forms.ToolStripMenuItem miBrowseLocationUrl;
                private System.Windows.Forms.ToolStripMenuItem miFindReferrerLink;
                private System.Windows.Forms.ToolStripMenuItem miCopyURL;
                private System.Windows.Forms.ToolStripMenuItem miBrowseURL;
                /// <summary>
                /// Bound to StatusCode, as colStatusCode is, and sorts automatically on that value;
                /// CellFormatting replaces the code with a bitmap and sets the cell tooltip.
                /// </summary>
                private System.Windows.Forms.DataGridViewImageColumn colIcon;
                private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlingProgressive;
                /// <summary>
                /// Shows the integer code as bound; CellFormatting leaves this column alone.
                /// </summary>
                private System.Windows.Forms.DataGridViewTextBoxColumn colStatusCodeInt;
                private System.Windows.Forms.DataGridViewTextBoxColumn colStatusCode;
                private System.Windows.Forms.DataGridViewTextBoxColumn colUrl;
                private System.Windows.Forms.DataGridViewTextBoxColumn colUriLeftPart;
                private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
                private System.Windows.Forms.DataGridViewTextBoxColumn colPathDecoded;
                private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
                private System.Windows.Forms.DataGridViewTextBoxColumn colLocationDecoded;
                private System.Windows.Forms.DataGridViewTextBoxColumn colReferrerUrlDecoded;
                private System.Windows.Forms.DataGridViewTextBoxColumn colReferrer;
                private System.Windows.Forms.DataGridViewTextBoxColumn colReferrerDecoded;
                private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlingDepth;
                private System.Windows.Forms.ToolStripMenuItem miFindAllLinksToURL;
                private System.Windows.Forms.ToolStripMenuItem miFindPagesLinkingToURL;
                /// <summary>
                /// Required designer variable.
                /// </summary>
                private System.ComponentModel.IContainer components = null;
                /// <summary>
                /// Default constructor
                /// </summary>
                public HttpIssuesWindow()
                {
                    // Must run first: it creates every control and column used below.
                    InitializeComponent();
                    // http://stackoverflow.com/questions/8835087/winforms-datagridview-auto-column-binding-clearing-the-browser-property-settings                                        
                    // http://msdn.microsoft.com/library/system.windows.forms.datagridview.autogeneratecolumns.aspx
                    dataGrid.AutoGenerateColumns = false;
                    // Replaces the null that InitializeComponent assigns, passing the icon, both
                    // status code columns and the URL; with automatic column generation off,
                    // binding fills only the fourteen designed columns instead of adding one per
                    // CrawledPage property.
                    dataGrid.MandatoryColumns = new List<object> { colIcon, colStatusCodeInt, colStatusCode, colUrl };

                    // Each column gets a distinct string key in its Tag; these are literals, so
                    // renaming a column field leaves its key as it is.
                    colIcon.Tag               =  "ErrorsAndCo_colIcon" ;
                    colCrawlingProgressive.Tag = "ErrorsAndCo_colCrawlingProgressive";
                    colStatusCodeInt.Tag      =  "ErrorsAndCo_colStatusCodeInt";
                    colStatusCode.Tag         =  "ErrorsAndCo_colStatusCode";
                    colUrl.Tag                =  "ErrorsAndCo_colUrl";
                    colUriLeftPart.Tag        =  "ErrorsAndCo_colUriLeftPart";
                    colPath.Tag               =  "ErrorsAndCo_colPath";
                    colPathDecoded.Tag        =  "ErrorsAndCo_colPathDecoded";
                    colLocation.Tag           =  "ErrorsAndCo_colLocation";
                    colLocationDecoded.Tag    =  "ErrorsAndCo_colLocationDecoded";
                    colReferrerUrlDecoded.Tag =  "ErrorsAndCo_colReferrerUrlDecoded";
                    colReferrer.Tag           =  "ErrorsAndCo_colReferrer";
                    colReferrerDecoded.Tag    =  "ErrorsAndCo_colReferrerDecoded";
                    colCrawlingDepth.Tag      =  "ErrorsAndCo_colCrawlingDepth";
                    

                    // Sorting and binding both clear the highlight, but ClearSelection leaves
                    // CurrentCell in place, so GetSelectedPage can still return a page.
                    this.dataGrid.Sorted += new EventHandler(this.dataGrid_Sorted);
                    dataGrid.DataBindingComplete  += (sender, e) => dataGrid.ClearSelection();
                    // Subscribed here rather than in the designer code; without it, the status
                    // code and icon columns would show the raw enum value.
                    dataGrid.CellFormatting       += dataGrid_CellFormatting;
                }

                /// <summary>
                /// Runs the base first, which raises FormClosed to other subscribers, and only then
                /// lets the controller react.
                /// </summary>
                protected override void OnFormClosed(FormClosedEventArgs e)
                {
                    base.OnFormClosed(e);
                    controller.OnFormClosed();
                }


                /// <summary>
                /// Used for showing the right text to user (eg. in the tooltip)
                /// </summary>
                private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
                {
                    // The bound value must be an HttpStatusCode, since unboxing to another type
                    // throws; empty cells skip the handler and show nothing.
                    if(e.ColumnIndex == colStatusCode.Index && e.Value != null)
                    {
                        var httpStatusCode = (System.Net.HttpStatusCode)e.Value;
                        // For a value of HttpStatusCode.NotFound, the cell shows the controller's
                        // text instead of the enum name; FormattingApplied stops the grid's own
                        // formatting from running afterwards.
                        e.Value = controller.GetStatusCodeText(httpStatusCode);
                        e.FormattingApplied = true;
                    }
                    else if(e.ColumnIndex == colIcon.Index && e.Value != null) 
                    {
                        // The icon column is bound to the same status code, which feeds the
                        // tooltip, while the picture is chosen from the whole page.
                        var httpStatusCode = (System.Net.HttpStatusCode)e.Value;

                        var row = dataGrid.Rows[e.RowIndex];
                        // Null when the row's item is not a CrawledPage; it is passed on
                        // unchecked.
                        var page = row.DataBoundItem as CrawledPage;
                        var imageCell = row.Cells[colIcon.Index] as DataGridViewImageCell;
                        // The tooltip is written on the cell itself on every formatting pass, so
                        // it follows the current status code.
                        imageCell.ToolTipText = controller.GetStatusCodeTextFullEx(httpStatusCode);                      

                        e.Value = controller.GetPageStatusCodeBitmap(page);
                        e.FormattingApplied = true;
                    }
                }

                /// <summary>
                /// The mask is a composite format string: with a mask such as "Errors ({0})" and a
                /// counter of 12, the button reads "Errors (12)", formatted with the current
                /// culture.
                /// </summary>
                private void SetBtnCounterText(ToolStripButton tsButton, int counter, string mask)
                {
                    var          text    = string.Format(System.Globalization.CultureInfo.CurrentCulture, mask, counter);
                    SafeGui.SetToolStripItemText(this, tsButton, text);
                }


                /// <summary>
                /// Ignores cell entries while the window is not the active dock content (under Mono,
                /// where the docking library activates no content, while its grid has no focus and no
                /// mouse button is down), so moving the current cell by code then does not select a page.
                /// </summary>
                private void dataGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
                {
                    if(!IsActivated && !(Type.GetType("Mono.Runtime") != null && (dataGrid.Focused || MouseButtons != MouseButtons.None)))
                        return;

                    controller.DoSelectPage();
                }                

                private void dataGrid_Sorted(object sender, EventArgs e)
                {
                    dataGrid.ClearSelection();
                }

                /// <summary>
                /// Each toggle only triggers a rebind; the controller reads both check states back
                /// through IsButtonSelectedErrors and IsButtonSelectedWarnings.
                /// </summary>
                private void tsBtnErrors_CheckStateChanged(object sender, EventArgs e)
                {
                    controller.BindFilteredList();
                }

                private void tsBtnWarnings_CheckStateChanged(object sender, EventArgs e)
                {                
                    controller.BindFilteredList();
                }

                private void miCopyURL_Click(object sender, EventArgs e)
                {
                    controller.CopyURL();
                }

                private void miBrowseURL_Click(object sender, EventArgs e)
                {
                    // Hands the controller this form's native window handle, as do the other two
                    // browse actions.
                    controller.BrowseURL(this.Handle);
                }

                private void miGoToReferrerUrl_Click(object sender, EventArgs e)
                {
                    controller.GoToReferrerUrl();
                }

                private void miGoToLocationUrl_Click(object sender, EventArgs e)
                {
                    controller.GoToLocationUrl();
                }

                private void miBrowseReferrerUrl_Click(object sender, EventArgs e)
                {
                    controller.BrowseReferrerUrl(this.Handle);
                }

                private void miBrowseLocationUrl_Click(object sender, EventArgs e)
                {
                    controller.BrowseLocationUrl(this.Handle);
                }
            
                void miFindPagesLinkingToURL_Click(object sender, EventArgs e)
                {
                    controller.DoFindPagesLinkingToURL();
                }

                void miFindAllLinksToURL_Click(object sender, EventArgs e)
                {
                    controller.DoFindAllLinksToURL();
                }

                private void miFindReferrerLink_Click(object sender, EventArgs e)
                {
                    controller.DoFindReferrerLink();
                }


                /// <summary>
                /// Triggered for right click in a cell
                /// 
                /// Right clicking a column header is not recommended:
                ///   http://msdn.microsoft.com/en-us/library/system.windows.forms.datagridviewcellmouseeventargs.aspx
                /// More info on this (indeed you can, but ugly code):
                ///   http://stackoverflow.com/questions/6311071/right-mouse-click-on-columnheader-does-not-select-headercell-in-datagridview
                /// </summary>
                private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
                {
                    // A negative index marks a header cell (row -1 for column headers, column -1
                    // for row headers), so headers never open the menu.
                    if(e.ColumnIndex < 0 || e.RowIndex < 0)
                        return;

                    if(e.Button == MouseButtons.Right)
                    {
                        SetCellContextMenu(e, dataGrid, contextMenuStrip);
                    }
                }

                /// <summary>
                /// Moving CurrentCell first makes the clicked row the one GetSelectedPage returns
                /// to the menu actions; when the window is active, this also raises CellEnter and
                /// so DoSelectPage.
                /// </summary>
                protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
                {
                    grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    // Returns for an unbound column after the current cell has already moved, so
                    // no menu appears.
                    if(!grid.Columns[e.ColumnIndex].IsDataBound)
                        return;
                    var page = grid.Rows[e.RowIndex].DataBoundItem as CrawledPage;
                    if(page == null)
                        return;
                                
                    // The controller picks the entries per page; only those are shown.
                    List<HttpIssuesWindowController.ContextMenuItem> menuItemList = controller.ChoseMenuItemsForPage(page);
                    SetMenuItemsVisibility(menuItemList);

                    // The rectangle is in grid coordinates and e.X/e.Y are relative to the cell: a
                    // cell at (120, 40) clicked at (15, 8) puts the menu at (135, 48).
                    var rect     = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    var cellLocation = new System.Drawing.Point(rect.Left + e.X, rect.Top + e.Y);
                    contextMenu.Show(grid, cellLocation);
                }

                /// <summary>
                /// Translates the controller's choice into this window's menu items, then hands the
                /// whole strip and those items to the shared SiteTree helper.
                /// </summary>
                void SetMenuItemsVisibility(List<HttpIssuesWindowController.ContextMenuItem> menuItemList)
                {
                    var platformSpecificMenuItemList = GetPlatformSpecificMenuItemList(menuItemList);
                    SiteTree.SetMenuItemsVisibility(contextMenuStrip, platformSpecificMenuItemList);
                }

                /// <summary>
                /// Keeps the controller's order one to one; a repeated enum value yields the same
                /// menu item twice.
                /// </summary>
                List<ToolStripItem> GetPlatformSpecificMenuItemList(List<HttpIssuesWindowController.ContextMenuItem> menuItemList)
                {
                    var list = new List<ToolStripItem>();
                    foreach(var item in menuItemList)
                    {
                        list.Add(GetPlatformSpecificMenuItem(item));
                    }
                    return list;
                }

                /// <summary>
                /// Any enum value without a case throws NotImplementedException when chosen for a
                /// page, so a new ContextMenuItem needs a menu item and a case here.
                /// </summary>
                ToolStripItem GetPlatformSpecificMenuItem(HttpIssuesWindowController.ContextMenuItem itemEnum)
                {
                    switch(itemEnum)
                    {
                        case HttpIssuesWindowController.ContextMenuItem.CopyUrl             : return miCopyURL;
                        case HttpIssuesWindowController.ContextMenuItem.BrowseUrl           : return miBrowseURL;
                        case HttpIssuesWindowController.ContextMenuItem.GoToReferrer        : return miGoToReferrerUrl;
                        case HttpIssuesWindowController.ContextMenuItem.GoToLocation        : return miGoToLocationUrl;
                        case HttpIssuesWindowController.ContextMenuItem.BrowseReferrer      : return miBrowseReferrerUrl;
                        case HttpIssuesWindowController.ContextMenuItem.BrowseLocation      : return miBrowseLocationUrl;
                        case HttpIssuesWindowController.ContextMenuItem.FindPagesLinkingToURL: return miFindPagesLinkingToURL;
                        case HttpIssuesWindowController.ContextMenuItem.FindAllLinksToURL    : return miFindAllLinksToURL;
                        case HttpIssuesWindowController.ContextMenuItem.FindReferrerLink    : return miFindReferrerLink;
                        default:
                            throw new NotImplementedException(string.Format(System.Globalization.CultureInfo.CurrentCulture, 
                                                      "Menu item for HttpIssuesWindowController.ContextMenuItem.{0} is not implemented in WinForms version",
                                itemEnum));
                    }
                }


                #region -IHttpIssuesWindowView-

                /// <summary>
                /// Sets the whole list at once; AddIssue below appends one page at a time.
                /// </summary>
                public void SortableBind(List<CrawledPage> list)
                {
                    dataGrid.SortableBind(list, null);                
                }

                public CrawledPage GetSelectedPage()
                {
                    // Uses the current row, not the highlighted selection, and returns null when
                    // the grid has no current row.
                    DataGridViewRow row = dataGrid.CurrentRow;
                    if(row == null)
                        return null;

                    // Null when the bound item is not a CrawledPage.
                    var page = dataGrid.Rows[row.Index].DataBoundItem as CrawledPage;
                    return page;        
                }

                public void DisplayTotItemsCount(int count)
                 {
                    // Plain digits from the general format, for example 1234 shows as "1234".
                    SafeGui.SetToolStripItemText(this, tsTxtIssuesFound, count.ToString(System.Globalization.CultureInfo.CurrentCulture));
                 }

                public void AddIssue(CrawledPage page)
                {
                    dataGrid.AddItem(page);
                }

                public void DisplayCountErrors(int errors)
                {
                    SetBtnCounterText(tsBtnErrors, errors, Strings.btnErrorsCountText);
                }

                public void DisplayCountWarnings(int warnings)
                {
                    SetBtnCounterText(tsBtnWarnings, warnings, Strings.btnWarningsCountText);
                }

                /// <summary>
                /// Only Checked counts; an indeterminate state reads as not selected, though
                /// clicking only switches between checked and unchecked.
                /// </summary>
                public bool IsButtonSelectedErrors()
                {
                    return tsBtnErrors.CheckState == CheckState.Checked;
                }

                public bool IsButtonSelectedWarnings()
                {
                    return tsBtnWarnings.CheckState == CheckState.Checked;        
                }

                public void CopyToClipboard(string text) 
                {
                    SafeClipboard.SetText(this, text);
                }
                #endregion -IHttpIssuesWindowView-


                #region -ICloseView-
                public void CloseForm()
                { }

                public void DisposeForm()
                { }

                /// <summary>
                /// Reflects the control's own disposed state.
                /// </summary>
                public bool IsFormDisposed
                {
                    get { return this.IsDisposed; }
                }

                public bool IsSomethingDisposed()
                {
                    return false;
                }
                #endregion -ICloseView-

                /// <summary>
                /// Assigning a controller of any other type throws InvalidCastException in the
                /// setter.
                /// </summary>
                public BrameVel.WinFormGui.Forms.IController Controller
                {
                    get { return controller; }
                    set { controller = (HttpIssuesWindowController)value; }
                }

                /// <summary>
                /// A click on a toggle raises both this help event and, through CheckStateChanged,
                /// a rebind.
                /// </summary>
                private void tsBtnErrors_Click(object sender, EventArgs e)
                {
                    controller.RaiseVSSHelpEvent_BtnErrors();
                }

                private void tsBtnWarnings_Click(object sender, EventArgs e)
                {
                    controller.RaiseVSSHelpEvent_BtnWarnings();
                }

                /// <summary>
                /// The label and the count box raise the same help event.
                /// </summary>
                private void tsLabelIssuesFound_Click(object sender, EventArgs e)
                {
                    controller.RaiseVSSHelpEvent_IssuesFound();
                }

                private void tsTxtIssuesFound_Click(object sender, EventArgs e)
                {
                    controller.RaiseVSSHelpEvent_IssuesFound();
                }

                /// <summary>
                /// Clean up any resources being used.
                /// </summary>
                /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
                protected override void Dispose(bool disposing)
                {
                    // The components container owns the context menu, so it is disposed here; the
                    // grid and toolbar are disposed through Controls by the base call.
                    if(disposing && (components != null))
                    {
                        components.Dispose();
                    }
                    base.Dispose(disposing);
                }

                #region Windows Form Designer generated code

                /// <summary>
                /// Required method for Designer support - do not modify
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent()
                {
                    this.components = new System.ComponentModel.Container();
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HttpIssuesWindow));
                    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
                    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
                    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
                    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
                    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
                    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
                    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
                    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
                    this.dataGrid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
                    this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
                    this.colCrawlingProgressive = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colStatusCodeInt = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colStatusCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colUriLeftPart = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colPathDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colLocationDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colReferrerUrlDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colReferrer = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colReferrerDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.colCrawlingDepth = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    this.tsBtnErrors = new System.Windows.Forms.ToolStripButton();
                    this.tsBtnWarnings = new System.Windows.Forms.ToolStripButton();
                    this.toolStrip = new System.Windows.Forms.ToolStrip();
                    this.tsLabelIssuesFound = new System.Windows.Forms.ToolStripLabel();
                    this.tsTxtIssuesFound = new System.Windows.Forms.ToolStripTextBox();
                    this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
                    this.miCopyURL = new System.Windows.Forms.ToolStripMenuItem();
                    this.miBrowseURL = new System.Windows.Forms.ToolStripMenuItem();
                    this.miGoToReferrerUrl = new System.Windows.Forms.ToolStripMenuItem();
                    this.miGoToLocationUrl = new System.Windows.Forms.ToolStripMenuItem();
                    this.miBrowseReferrerUrl = new System.Windows.Forms.ToolStripMenuItem();
                    this.miBrowseLocationUrl = new System.Windows.Forms.ToolStripMenuItem();
                    this.miFindPagesLinkingToURL = new System.Windows.Forms.ToolStripMenuItem();
                    this.miFindAllLinksToURL = new System.Windows.Forms.ToolStripMenuItem();
                    this.miFindReferrerLink = new System.Windows.Forms.ToolStripMenuItem();
                    ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
                    this.toolStrip.SuspendLayout();
                    this.contextMenuStrip.SuspendLayout();
                    this.SuspendLayout();
                    // 
                    // dataGrid
                    // 
                    this.dataGrid.AllowDrop = true;
                    this.dataGrid.AllowUserToAddRows = false;
                    this.dataGrid.AllowUserToDeleteRows = false;
                    this.dataGrid.AllowUserToOrderColumns = true;
                    this.dataGrid.AllowUserToResizeRows = false;
                    resources.ApplyResources(this.dataGrid, "dataGrid");
                    dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
                    dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
                    dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                    dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                    dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                    this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
                    this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.colIcon,
                        this.colCrawlingProgressive,
                        this.colStatusCodeInt,
                        this.colStatusCode,
                        this.colUrl,
                        this.colUriLeftPart,
                        this.colPath,
                        this.colPathDecoded,
                        this.colLocation,
                        this.colLocationDecoded,
                        this.colReferrerUrlDecoded,
                        this.colReferrer,
                        this.colReferrerDecoded,
                        this.colCrawlingDepth});
                    dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
                    dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
                    dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                    dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                    dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
                    this.dataGrid.DefaultCellStyle = dataGridViewCellStyle2;
                    this.dataGrid.EnableColumnsSelection = true;
                    this.dataGrid.MandatoryColumns = null;
                    this.dataGrid.MultiSelect = false;
                    this.dataGrid.Name = "dataGrid";
                    this.dataGrid.ReadOnly = true;
                    this.dataGrid.RowContextMenu = null;
                    dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
                    dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
                    dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                    dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                    dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                    this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
                    this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                    this.dataGrid.ShowRowNumbers = true;
                    this.dataGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellEnter);
                    this.dataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
                    // 
                    // colIcon
                    // 
                    this.colIcon.DataPropertyName = "StatusCode";
                    resources.ApplyResources(this.colIcon, "colIcon");
                    this.colIcon.Name = "colIcon";
                    this.colIcon.ReadOnly = true;
                    this.colIcon.Resizable = System.Windows.Forms.DataGridViewTriState.True;
                    this.colIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
                    // 
                    // colCrawlingProgressive
                    // 
                    this.colCrawlingProgressive.DataPropertyName = "CrawlingProgressive";
                    dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    this.colCrawlingProgressive.DefaultCellStyle = dataGridViewCellStyle4;
                    resources.ApplyResources(this.colCrawlingProgressive, "colCrawlingProgressive");
                    this.colCrawlingProgressive.Name = "colCrawlingProgressive";
                    this.colCrawlingProgressive.ReadOnly = true;
                    // 
                    // colStatusCodeInt
                    // 
                    this.colStatusCodeInt.DataPropertyName = "StatusCodeInt";
                    dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    this.colStatusCodeInt.DefaultCellStyle = dataGridViewCellStyle5;
                    resources.ApplyResources(this.colStatusCodeInt, "colStatusCodeInt");
                    this.colStatusCodeInt.Name = "colStatusCodeInt";
                    this.colStatusCodeInt.ReadOnly = true;
                    // 
                    // colStatusCode
                    // 
                    this.colStatusCode.DataPropertyName = "StatusCode";
                    dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    this.colStatusCode.DefaultCellStyle = dataGridViewCellStyle6;
                    resources.ApplyResources(this.colStatusCode, "colStatusCode");
                    this.colStatusCode.Name = "colStatusCode";
                    this.colStatusCode.ReadOnly = true;
                    // 
                    // colUrl
                    // 
                    this.colUrl.DataPropertyName = "Url";
                    resources.ApplyResources(this.colUrl, "colUrl");
                    this.colUrl.Name = "colUrl";
                    this.colUrl.ReadOnly = true;
                    // 
                    // colUriLeftPart
                    // 
                    this.colUriLeftPart.DataPropertyName = "UriLeftPart";
                    dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    this.colUriLeftPart.DefaultCellStyle = dataGridViewCellStyle7;
                    resources.ApplyResources(this.colUriLeftPart, "colUriLeftPart");
                    this.colUriLeftPart.Name = "colUriLeftPart";
                    this.colUriLeftPart.ReadOnly = true;
                    // 
                    // colPath
                    // 
                    this.colPath.DataPropertyName = "Path";
                    resources.ApplyResources(this.colPath, "colPath");
                    this.colPath.Name = "colPath";
                    this.colPath.ReadOnly = true;
                    // 
                    // colPathDecoded
                    // 
                    this.colPathDecoded.DataPropertyName = "PathDecodedBeautified";
                    resources.ApplyResources(this.colPathDecoded, "colPathDecoded");
                    this.colPathDecoded.Name = "colPathDecoded";
                    this.colPathDecoded.ReadOnly = true;
                    // 
                    // colLocation
                    // 
                    this.colLocation.DataPropertyName = "Location";
                    resources.ApplyResources(this.colLocation, "colLocation");
                    this.colLocation.Name = "colLocation";
                    this.colLocation.ReadOnly = true;
                    // 
                    // colLocationDecoded
                    // 
                    this.colLocationDecoded.DataPropertyName = "LocationDecoded";
                    resources.ApplyResources(this.colLocationDecoded, "colLocationDecoded");
                    this.colLocationDecoded.Name = "colLocationDecoded";
                    this.colLocationDecoded.ReadOnly = true;
                    // 
                    // colReferrerUrlDecoded
                    // 
                    this.colReferrerUrlDecoded.DataPropertyName = "ReferrerUrlDecoded";
                    resources.ApplyResources(this.colReferrerUrlDecoded, "colReferrerUrlDecoded");
                    this.colReferrerUrlDecoded.Name = "colReferrerUrlDecoded";
                    this.colReferrerUrlDecoded.ReadOnly = true;
                    // 
                    // colReferrer
                    // 
                    this.colReferrer.DataPropertyName = "ReferrerPath";
                    resources.ApplyResources(this.colReferrer, "colReferrer");
                    this.colReferrer.Name = "colReferrer";
                    this.colReferrer.ReadOnly = true;
                    // 
                    // colReferrerDecoded
                    // 
                    this.colReferrerDecoded.DataPropertyName = "ReferrerPathDecoded";
                    resources.ApplyResources(this.colReferrerDecoded, "colReferrerDecoded");
                    this.colReferrerDecoded.Name = "colReferrerDecoded";
                    this.colReferrerDecoded.ReadOnly = true;
                    // 
                    // colCrawlingDepth
                    // 
                    this.colCrawlingDepth.DataPropertyName = "CrawlingDepth";
                    dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    this.colCrawlingDepth.DefaultCellStyle = dataGridViewCellStyle8;
                    resources.ApplyResources(this.colCrawlingDepth, "colCrawlingDepth");
                    this.colCrawlingDepth.Name = "colCrawlingDepth";
                    this.colCrawlingDepth.ReadOnly = true;
                    // 
                    // tsBtnErrors
                    // 
                    resources.ApplyResources(this.tsBtnErrors, "tsBtnErrors");
                    this.tsBtnErrors.Checked = true;
                    this.tsBtnErrors.CheckOnClick = true;
                    this.tsBtnErrors.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.tsBtnErrors.Name = "tsBtnErrors";
                    this.tsBtnErrors.CheckStateChanged += new System.EventHandler(this.tsBtnErrors_CheckStateChanged);
                    this.tsBtnErrors.Click += new System.EventHandler(this.tsBtnErrors_Click);
                    // 
                    // tsBtnWarnings
                    // 
                    resources.ApplyResources(this.tsBtnWarnings, "tsBtnWarnings");
                    this.tsBtnWarnings.Checked = true;
                    this.tsBtnWarnings.CheckOnClick = true;
                    this.tsBtnWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.tsBtnWarnings.Name = "tsBtnWarnings";
                    this.tsBtnWarnings.CheckStateChanged += new System.EventHandler(this.tsBtnWarnings_CheckStateChanged);
                    this.tsBtnWarnings.Click += new System.EventHandler(this.tsBtnWarnings_Click);
                    // 
                    // toolStrip
                    // 
                    this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
                    this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.tsBtnErrors,
                        this.tsBtnWarnings,
                        this.tsLabelIssuesFound,
                        this.tsTxtIssuesFound});
                    resources.ApplyResources(this.toolStrip, "toolStrip");
                    this.toolStrip.Name = "toolStrip";
                    // 
                    // tsLabelIssuesFound
                    // 
                    this.tsLabelIssuesFound.Name = "tsLabelIssuesFound";
                    resources.ApplyResources(this.tsLabelIssuesFound, "tsLabelIssuesFound");
                    this.tsLabelIssuesFound.Click += new System.EventHandler(this.tsLabelIssuesFound_Click);
                    // 
                    // tsTxtIssuesFound
                    // 
                    resources.ApplyResources(this.tsTxtIssuesFound, "tsTxtIssuesFound");
                    this.tsTxtIssuesFound.Name = "tsTxtIssuesFound";
                    this.tsTxtIssuesFound.ReadOnly = true;
                    this.tsTxtIssuesFound.Click += new System.EventHandler(this.tsTxtIssuesFound_Click);
                    // 
                    // contextMenuStrip
                    // 
                    this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.miCopyURL,
                        this.miBrowseURL,
                        this.miGoToReferrerUrl,
                        this.miGoToLocationUrl,
                        this.miBrowseReferrerUrl,
                        this.miBrowseLocationUrl,
                        this.miFindPagesLinkingToURL,
                        this.miFindAllLinksToURL,
                        this.miFindReferrerLink});
                    this.contextMenuStrip.Name = "contextMenuStrip";
                    resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
                    // 
                    // miCopyURL
                    // 
                    this.miCopyURL.Name = "miCopyURL";
                    resources.ApplyResources(this.miCopyURL, "miCopyURL");
                    this.miCopyURL.Click += new System.EventHandler(this.miCopyURL_Click);
                    // 
                    // miBrowseURL
                    // 
                    this.miBrowseURL.Name = "miBrowseURL";
                    resources.ApplyResources(this.miBrowseURL, "miBrowseURL");
                    this.miBrowseURL.Click += new System.EventHandler(this.miBrowseURL_Click);
                    // 
                    // miGoToReferrerUrl
                    // 
                    this.miGoToReferrerUrl.Name = "miGoToReferrerUrl";
                    resources.ApplyResources(this.miGoToReferrerUrl, "miGoToReferrerUrl");
                    this.miGoToReferrerUrl.Click += new System.EventHandler(this.miGoToReferrerUrl_Click);
                    // 
                    // miGoToLocationUrl
                    // 
                    this.miGoToLocationUrl.Name = "miGoToLocationUrl";
                    resources.ApplyResources(this.miGoToLocationUrl, "miGoToLocationUrl");
                    this.miGoToLocationUrl.Click += new System.EventHandler(this.miGoToLocationUrl_Click);
                    // 
                    // miBrowseReferrerUrl
                    // 
                    this.miBrowseReferrerUrl.Name = "miBrowseReferrerUrl";
                    resources.ApplyResources(this.miBrowseReferrerUrl, "miBrowseReferrerUrl");
                    this.miBrowseReferrerUrl.Click += new System.EventHandler(this.miBrowseReferrerUrl_Click);
                    // 
                    // miBrowseLocationUrl
                    // 
                    this.miBrowseLocationUrl.Name = "miBrowseLocationUrl";
                    resources.ApplyResources(this.miBrowseLocationUrl, "miBrowseLocationUrl");
                    this.miBrowseLocationUrl.Click += new System.EventHandler(this.miBrowseLocationUrl_Click);
                    // 
                    // miFindPagesLinkingToURL
                    // 
                    this.miFindPagesLinkingToURL.Name = "miFindPagesLinkingToURL";
                    resources.ApplyResources(this.miFindPagesLinkingToURL, "miFindPagesLinkingToURL");
                    this.miFindPagesLinkingToURL.Click += new System.EventHandler(this.miFindPagesLinkingToURL_Click);
                    // 
                    // miFindAllLinksToURL
                    // 
                    this.miFindAllLinksToURL.Name = "miFindAllLinksToURL";
                    resources.ApplyResources(this.miFindAllLinksToURL, "miFindAllLinksToURL");
                    this.miFindAllLinksToURL.Click += new System.EventHandler(this.miFindAllLinksToURL_Click);
                    // 
                    // miFindReferrerLink
                    // 
                    this.miFindReferrerLink.Name = "miFindReferrerLink";
                    resources.ApplyResources(this.miFindReferrerLink, "miFindReferrerLink");
                    this.miFindReferrerLink.Click += new System.EventHandler(this.miFindReferrerLink_Click);
                    // 
                    // HttpIssuesWindow
                    // 
                    resources.ApplyResources(this, "$this");
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    this.Controls.Add(this.toolStrip);
                    this.Controls.Add(this.dataGrid);
                    this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
                    this.Name = "HttpIssuesWindow";
                    ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
                    this.toolStrip.ResumeLayout(false);
                    this.toolStrip.PerformLayout();
                    this.contextMenuStrip.ResumeLayout(false);
                    this.ResumeLayout(false);
                    this.PerformLayout();
                }

                #endregion

            }

    }
