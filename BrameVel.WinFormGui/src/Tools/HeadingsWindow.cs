/*
 * Lists the headings of one crawled page in a sortable grid and lets the user jump from a heading
 * to its place in the page source or the page tree. HeadingsWindow is the passive view, and
 * HeadingsWindowController holds the state. SetContent only records the page. The rows are rebuilt
 * by LoadContent, either at once when this window is the visible bottom tool or later when the
 * window is entered. A right-click, or a click on a line or position link, opens a menu whose
 * items call DoShowInCode or DoShowInDom. Those read the current grid row back and raise
 * ShowInCode or ShowInDom with its CodeCoord.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider;
using System.Globalization;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Tools
{
    /// <summary>
    /// Implements ICloseView with empty methods and forwards OnFormClosed to a controller method
    /// that does nothing, so the dock close button hides the window without tearing down its
    /// controller.
    /// </summary>
    public class HeadingsWindow : ToolWindow, IHeadingsWindowView, ICloseView, IView
    {
        #region Component Designer generated code
        private IContainer components = null;
        /// <summary>
        /// Assigned only through the Controller property by the HeadingsWindowController
        /// constructor; the Enter, click and close handlers all call it, so the controller must
        /// exist before the window gets focus.
        /// </summary>
        private HeadingsWindowController controller;
        private DataGridViewEx dgvHeadings;
        private BindingSource bindingSource;
        private ToolStrip toolStrip;
        private ToolStripLabel tsLabelHeadingsFound;
        private ToolStripTextBox tsTextBoxHeadingsFound;
        private DataGridViewTextBoxColumn colHeadingNr;
        private DataGridViewTextBoxColumn colHeadingType;
        private DataGridViewTextBoxColumn colContent;
        private DataGridViewLinkColumn colLineNr;
        private DataGridViewLinkColumn colLinePos;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem miShowInCode;
        private ToolStripMenuItem miShowInDom;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel tsLblPageUrl;
        private ToolStripSpringTextBox tsTxtPageUrl;
        private ToolStripSeparator toolStripSeparator2;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HeadingsWindow));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            dgvHeadings = new DataGridViewEx();
            colHeadingNr = new DataGridViewTextBoxColumn();
            colHeadingType = new DataGridViewTextBoxColumn();
            colContent = new DataGridViewTextBoxColumn();
            colLineNr = new DataGridViewLinkColumn();
            colLinePos = new DataGridViewLinkColumn();
            bindingSource = new BindingSource(components);
            toolStrip = new ToolStrip();
            tsLabelHeadingsFound = new ToolStripLabel();
            tsTextBoxHeadingsFound = new ToolStripTextBox();
            toolStripSeparator1 = new ToolStripSeparator();
            tsLblPageUrl = new ToolStripLabel();
            tsTxtPageUrl = new ToolStripSpringTextBox();
            toolStripSeparator2 = new ToolStripSeparator();
            contextMenuStrip = new ContextMenuStrip(components);
            miShowInCode = new ToolStripMenuItem();
            miShowInDom = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(dgvHeadings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).BeginInit();
            toolStrip.SuspendLayout();
            contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvHeadings
            // 
            dgvHeadings.AllowUserToAddRows = false;
            dgvHeadings.AllowUserToDeleteRows = false;
            resources.ApplyResources(dgvHeadings, "dgvHeadings");
            dgvHeadings.BackgroundColor = SystemColors.Window;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dgvHeadings.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvHeadings.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvHeadings.Columns.AddRange(new DataGridViewColumn[] {
            colHeadingNr,
            colHeadingType,
            colContent,
            colLineNr,
            colLinePos});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvHeadings.DefaultCellStyle = dataGridViewCellStyle2;
            dgvHeadings.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvHeadings.EnableColumnsSelection = true;
            dgvHeadings.MandatoryColumns = null;
            dgvHeadings.MultiSelect = false;
            dgvHeadings.Name = "dgvHeadings";
            dgvHeadings.RowContextMenu = null;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dgvHeadings.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dgvHeadings.ShowRowNumbers = true;
            dgvHeadings.CellContentClick += dgvHeadings_CellContentClick;
            dgvHeadings.CellMouseDown += dgvHeadings_CellMouseDown;
            // 
            // colHeadingNr
            // 
            colHeadingNr.DataPropertyName = "HeadingNr";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colHeadingNr.DefaultCellStyle = dataGridViewCellStyle4;
            colHeadingNr.FillWeight = 60F;
            resources.ApplyResources(colHeadingNr, "colHeadingNr");
            colHeadingNr.Name = "colHeadingNr";
            // 
            // colHeadingType
            // 
            colHeadingType.DataPropertyName = "HeadingType";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colHeadingType.DefaultCellStyle = dataGridViewCellStyle5;
            colHeadingType.FillWeight = 70F;
            resources.ApplyResources(colHeadingType, "colHeadingType");
            colHeadingType.Name = "colHeadingType";
            // 
            // colContent
            // 
            colContent.DataPropertyName = "Content";
            colContent.FillWeight = 400F;
            resources.ApplyResources(colContent, "colContent");
            colContent.Name = "colContent";
            // 
            // colLineNr
            // 
            colLineNr.DataPropertyName = "LineNumber";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colLineNr.DefaultCellStyle = dataGridViewCellStyle6;
            colLineNr.FillWeight = 60F;
            resources.ApplyResources(colLineNr, "colLineNr");
            colLineNr.Name = "colLineNr";
            // 
            // colLinePos
            // 
            colLinePos.DataPropertyName = "LinePosition";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colLinePos.DefaultCellStyle = dataGridViewCellStyle7;
            colLinePos.FillWeight = 60F;
            resources.ApplyResources(colLinePos, "colLinePos");
            colLinePos.Name = "colLinePos";
            // 
            // bindingSource
            // 
            bindingSource.DataSource = typeof(HeadingDescriptor);
            // 
            // toolStrip
            // 
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] {
            tsLabelHeadingsFound,
            tsTextBoxHeadingsFound,
            toolStripSeparator1,
            tsLblPageUrl,
            tsTxtPageUrl,
            toolStripSeparator2});
            resources.ApplyResources(toolStrip, "toolStrip");
            toolStrip.Name = "toolStrip";
            // 
            // tsLabelHeadingsFound
            // 
            tsLabelHeadingsFound.Name = "tsLabelHeadingsFound";
            resources.ApplyResources(tsLabelHeadingsFound, "tsLabelHeadingsFound");
            tsLabelHeadingsFound.Click += tsLabelHeadingsFound_Click;
            // 
            // tsTextBoxHeadingsFound
            // 
            tsTextBoxHeadingsFound.Name = "tsTextBoxHeadingsFound";
            tsTextBoxHeadingsFound.ReadOnly = true;
            resources.ApplyResources(tsTextBoxHeadingsFound, "tsTextBoxHeadingsFound");
            tsTextBoxHeadingsFound.Click += tsTextBoxHeadingsFound_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsLblPageUrl
            // 
            tsLblPageUrl.Name = "tsLblPageUrl";
            resources.ApplyResources(tsLblPageUrl, "tsLblPageUrl");
            tsLblPageUrl.Click += tsLblPageUrl_Click;
            // 
            // tsTxtPageUrl
            // 
            tsTxtPageUrl.Name = "tsTxtPageUrl";
            tsTxtPageUrl.ReadOnly = true;
            resources.ApplyResources(tsTxtPageUrl, "tsTxtPageUrl");
            tsTxtPageUrl.Click += tsTxtPageUrl_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            miShowInCode,
            miShowInDom});
            contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(contextMenuStrip, "contextMenuStrip");
            // 
            // miShowInCode
            // 
            miShowInCode.Name = "miShowInCode";
            resources.ApplyResources(miShowInCode, "miShowInCode");
            miShowInCode.Click += miShowInCode_Click;
            // 
            // miShowInDom
            // 
            miShowInDom.Name = "miShowInDom";
            resources.ApplyResources(miShowInDom, "miShowInDom");
            miShowInDom.Click += miShowInDom_Click;
            // 
            // HeadingsWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(toolStrip);
            this.Controls.Add(dgvHeadings);
            this.Name = "HeadingsWindow";
            this.Enter += HeadingsWindow_Enter;
            ((System.ComponentModel.ISupportInitialize)(dgvHeadings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).EndInit();
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public HeadingsWindow()
        {
            InitializeComponent();
            // Only the designer columns are shown; without this the grid would add a column for
            // every HeadingDescriptor property.
            dgvHeadings.AutoGenerateColumns = false;
            dgvHeadings.MandatoryColumns = new List<object>() { colHeadingType, colContent };

            colHeadingNr.Tag = "Headings_colHeadingNr";
            colHeadingType.Tag = "Headings_colHeadingType";
            colContent.Tag = "Headings_colContent";
            colLineNr.Tag = "Headings_colLineNr";
            colLinePos.Tag = "Headings_colLinePos";

            // Sorting or rebinding would otherwise leave the first row highlighted, so no row
            // looks chosen until the user clicks one.
            dgvHeadings.Sorted += delegate
            {
                dgvHeadings.ClearSelection();
            };

            dgvHeadings.DataBindingComplete += delegate
            {
                dgvHeadings.ClearSelection();
            };
        }



        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The controller's OnFormClosed does nothing, so the controller and its page state
            // stay alive for the next time the window is shown.
            controller.OnFormClosed();
        }

        public void SortableBind(List<HeadingDescriptor> list)
        {
            // The controller calls this with every new result list, starting with an empty one
            // from its constructor.
            dgvHeadings.SortableBind(list, null);
        }

        public bool IsToolVisible()
        {
            // True only while this window is the current bottom tool of TabToolsOrchestrator; the
            // controller uses this to load at once or wait until the window is entered.
            return ReferenceEquals(TabToolsOrchestrator.CurrentBottomTool, this);
        }

        public void DisplayPageURL(string pageUrl)
        {
            SafeGui.SetToolStripItemText(this, tsTxtPageUrl, pageUrl);
        }

        public void DisplayHeadingsCount(int count)
        {
            SafeGui.SetToolStripItemText(this, tsTextBoxHeadingsFound, count.ToString(CultureInfo.InvariantCulture));
        }

        private void HeadingsWindow_Enter(object sender, EventArgs e)
        {
            // Runs each time focus enters the window, but the controller only rebinds if
            // SetContent marked a new page since the last load.
            controller.LoadContent();
        }

        private void dgvHeadings_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indexes mean the column header row or the row-header column was hit, which
            // has no heading behind it.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            if (e.Button == MouseButtons.Right)
                SetCellContextMenu(e, dgvHeadings, contextMenuStrip);
        }

        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // The clicked cell becomes current first, because the menu actions read the heading
            // back through the current row; a right-click alone does not move it.
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!grid.Columns[e.ColumnIndex].IsDataBound) return;

            var item = grid.Rows[e.RowIndex].DataBoundItem as HeadingDescriptor;
            if (item == null) return;

            // Returns both show items for every heading.
            ToolStripItem[] menuItems = ChoseMenuItemsForCell(item);
            if (menuItems.Length == 0)
                return;

            PageLinksWindow.SetMenuItemsVisibility(contextMenu, menuItems);

            // e.X and e.Y are relative to the cell, so they are added to the cell's top-left
            // corner in grid coordinates: a cell at (100, 40) clicked at (12, 5) puts the menu at
            // (112, 45).
            var rectangle = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, cutOverflow: true);
            contextMenu.Show(grid, new Point(rectangle.Left + e.X, rectangle.Top + e.Y));
        }

        private ToolStripItem[] ChoseMenuItemsForCell(HeadingDescriptor item)
        {
            List<ToolStripItem> li = new List<ToolStripItem>();
            li.Add(miShowInCode);
            li.Add(miShowInDom);
            return li.ToArray();
        }

        private void miShowInCode_Click(object sender, EventArgs e)
        {
            controller.DoShowInCode();
        }

        private void miShowInDom_Click(object sender, EventArgs e)
        {
            controller.DoShowInDom();
        }

        public HeadingDescriptor GetCurrentRowItemInView()
        {
            return GridToolsHelper.GetCurrentRowItem<HeadingDescriptor>(dgvHeadings);
        }

        private void dgvHeadings_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

            // Only the line and position link columns react. The menu opens at the centre of the
            // cell rather than at the mouse: a 60×22 cell at (200, 40) shows it at (230, 51).
            if (e.ColumnIndex == colLineNr.Index || e.ColumnIndex == colLinePos.Index)
            {
                // mostro il context menu con Dom e Code

                ToolStripItem[] menuItems = new ToolStripItem[] { miShowInCode, miShowInDom };
                PageLinksWindow.SetMenuItemsVisibility(contextMenuStrip, menuItems);

                var rectangle = dgvHeadings.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, cutOverflow: true);
                var cell = dgvHeadings.Rows[e.RowIndex].Cells[e.ColumnIndex];
                contextMenuStrip.Show(dgvHeadings, new Point(rectangle.Left + cell.Size.Width / 2, rectangle.Top + cell.Size.Height / 2));
            }
        }

        #region ICloseView Members

        public void CloseForm()
        {
            // do nothing here, in order to give the dock "close" button to work
        }
        
        public void DisposeForm()
        {
            // do nothing here, in order to give the dock "close" button to work
        }

        #endregion

        #region IView Members

        public bool IsFormDisposed
        {
            get { return base.IsDisposed; }
        }
        
        public bool IsSomethingDisposed()
        {
            // Only the grid is checked; the controller skips scheduling a load when it reports
            // true.
            return dgvHeadings.IsDisposed;
        }

        public IController Controller
        {
            get { return this.controller; }
            // Any other IController type throws InvalidCastException here.
            set { this.controller = (HeadingsWindowController)value; }
        }

        #endregion

        private void tsLabelHeadingsFound_Click(object sender, EventArgs e)
        {
            // The count label and the count box raise the same help key.
            controller.RaiseVSSHelpEvent_HeadingsFound();
        }

        private void tsTextBoxHeadingsFound_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_HeadingsFound();
        }

        private void tsLblPageUrl_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PageUrl();
        }

        private void tsTxtPageUrl_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PageUrl();
        }
    }

    /// <summary>
    /// Keeps the selected page and its heading list for one IHeadingsWindowView and decides when
    /// that view is rebound.
    /// </summary>
    public class HeadingsWindowController : IController, ICloseController
    {
        private IHeadingsWindowView view;
        /// <summary>
        /// Set when SetContent accepts a different page and cleared at the end of LoadContent, so
        /// repeated Enter events don't rebind an unchanged list.
        /// </summary>
        private bool needsToBeLoaded;

        private PageHolder pageHolder;
        private List<HeadingDescriptor> headingDescriptors;

        public HeadingsWindowController(IHeadingsWindowView view)
        {
            this.view = view;
            ((IView)this.view).Controller = this;

            headingDescriptors = new List<HeadingDescriptor>();
            // An empty list is bound up front so the grid has a data source before any page is
            // chosen.
            this.view.SortableBind(headingDescriptors);
        }

        public void SetContent(PageHolder pageHolder)
        {
            // Nothing changes when old and new holders are both null or both hold the same Page;
            // in that case a new holder for the same page is not stored. Going from a page to null
            // does pass, and the next load then clears the grid.
            if (pageHolder == null && this.pageHolder == null
                || pageHolder != null && this.pageHolder != null
                && pageHolder.Page == this.pageHolder.Page)
                return;

            this.pageHolder = pageHolder;

            // The holder is still stored when the view is disposed, but no load is scheduled.
            if (view.IsSomethingDisposed()) return;
            needsToBeLoaded = true;
            // A hidden window only gets the flag; its Enter handler loads it later.
            if (view.IsToolVisible())
            {
                this.LoadContent();
            }
        }

        public void LoadContent()
        {
            if (!needsToBeLoaded) return;

            CrawledPage page = pageHolder?.Page;
            // Only pages of type Page or SpecialPage show their headings; any other type, or no
            // page at all, gives an empty list and a count of 0.
            List<HeadingDescriptor> headingDescriptorsFromMemory =
                (page != null && (page.PageType == EnumPageType.Page || page.PageType == EnumPageType.SpecialPage)) ?
                pageHolder.HeadingDescriptors
                : new List<HeadingDescriptor>();

            SetResults(headingDescriptorsFromMemory);

            string url = page?.Url;
            // url is null when no page is held.
            view.DisplayPageURL(url);
            needsToBeLoaded = false;
        }

        private void SetResults(List<HeadingDescriptor> resultList)
        {
            headingDescriptors = resultList;
            this.view.SortableBind(headingDescriptors);
            this.view.DisplayHeadingsCount(headingDescriptors.Count);
        }

        #region ShowInCode / ShowInDom

        public void DoShowInCode()
        {
            HeadingDescriptor item = GetCurrentRowItem();
            if (item == null) return;

            // The heading becomes a CodeCoord handed to ShowInCode subscribers; with no page held
            // or no current row nothing is raised.
            var cc = CodeCoord.GetCodeCoord(item);
            OnShowInCode(new ItemEventArgs<CodeCoord>(cc));
        }

        public void DoShowInDom()
        {
            HeadingDescriptor item = GetCurrentRowItem();
            if (item == null) return;

            var cc = CodeCoord.GetCodeCoord(item);
            OnShowInDom(new ItemEventArgs<CodeCoord>(cc));
        }

        private HeadingDescriptor GetCurrentRowItem()
        {
            // Without a page held, no row is returned whatever the grid shows.
            if (pageHolder == null || pageHolder.Page == null) return null;

            return view.GetCurrentRowItemInView();
        }

        #endregion

        #region ShowInCode

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

        protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            // Copying the handler to a local keeps an unsubscribe between the null check and the
            // call from making it null.
            var handler = ShowInCode;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region ShowInDom

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;

        protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            var handler = ShowInDom;
            if (handler != null) handler(this, e);
        }

        #endregion

        public void CloseForm()
        {
            // Unless TheApp.Instance.Eto is true the window stays open. Otherwise the view is
            // closed and disposed, and afterwards the controller holds no view.
            if (!ObjectModel.TheApp.Instance.Eto) return;

            ((ICloseView)view).CloseForm();
            ((ICloseView)view).DisposeForm();
            this.view = null;
        }

        public void OnFormClosed()
        {
            // do nothing here, I need to keep alive this window
        }

        #region IController Members

        public IView View
        {
            get { return (IView)this.view; }
        }

        #endregion

        internal void RaiseVSSHelpEvent_HeadingsFound()
        {
            // Both help methods pass a fixed key for their field to the app's RaiseVSSHelpEvent.
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("Headings_HeadingsFound");
        }

        internal void RaiseVSSHelpEvent_PageUrl()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("Headings_PageUrl");
        }
    }
}
