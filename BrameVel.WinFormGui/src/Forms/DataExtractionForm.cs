/*
 * Provides a tab view where the user edits a working list of extraction expressions and applies
 * them to fill a results grid that has one column per expression beside the fixed Url and Title
 * columns. The form holds no rules of its own: its handlers forward to a
 * DataExtractionFormController, and the controller calls the public and interface methods back to
 * bind an expression or set, toggle controls, show dialogs and add or remove grid columns.
 * workingExpressions is the list shown in the list box and the list the Apply button walks.
 * ProcessEvents is turned off while the code itself changes control values, so those changes do
 * not mark the set dirty. Each grid column carries its Expression in Tag, so columns are found by
 * Tag reference or by Name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL.DataExtraction;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Some interface members are implemented explicitly further down, so they can be reached only
    /// through an IDataExtractionFormView reference, as the controller holds it.
    /// </summary>
    public class DataExtractionForm : TabFormView, IDataExtractionFormView, ICloseView
    {
        #region Variables
        /// <summary>
        /// Created once in the constructor and also handed to the base Controller property; nearly
        /// every handler in the form goes through it.
        /// </summary>
        private readonly DataExtractionFormController controller;

        /// <summary>
        /// i.e. "Text"
        /// </summary>
        private static readonly string textboxTextPropertyName;

        /// <summary>
        /// i.e. "SelectedItem"
        /// </summary>
        private static readonly string comboSelectedItemPropertyName;
        /// <summary>
        /// Target property for the chkFirstOnly binding in BindExpressionToUI; filled in the static
        /// constructor.
        /// </summary>
        private static readonly string checkboxPropertyName;

        /// <summary>
        /// Data member that txtSetName binds to on the selected ExpressionsSet in
        /// BindExpressionSetToUI.
        /// </summary>
        private static readonly string expressionSetNamePropertyName;
        /// <summary>
        /// Data members of Expression used by the detail-control bindings, resolved once in the
        /// static constructor.
        /// </summary>
        private static readonly string expressionNamePropertyName;
        private static readonly string expressionValuePropertyName;
        private static readonly string expressionActionPropertyName;
        private static readonly string expressionFirstOnlyPropertyName;

        /// <summary>
        /// Backs lsbExpressions and the Apply loop. CreateWorkingExpressions and
        /// SetExpressionsDataSource replace this reference, so code must reread the field each time
        /// and not keep an earlier copy.
        /// </summary>
        private BindingList<Expression> workingExpressions = new BindingList<Expression>();

        /// <summary>
        /// Overlays for an empty grid and an empty list box; their AddTheFirstItem link runs the
        /// same path as the New expression button, and EnsureEmptyControlVisibility drives both
        /// from the working list count.
        /// </summary>
        EmptyControlC2A<DataGridView> emptyGridC2A;
        EmptyControlC2A<ListBox> emptyListBoxC2A;

        /// <summary>
        /// Backing store for ExpressionSets and the source handed to ExpressionPicker.
        /// </summary>
        private BindingList<ExpressionsSet> expressionSets;
        #endregion Variables

        #region Properties
        /// <summary>
        /// When false, the text, combo and checkbox handlers skip controller.SetDirty. Callers save
        /// it, clear it around changes the code makes itself, then restore it.
        /// </summary>
        public bool ProcessEvents { get; set; }

        public IList ExpressionSets
        {
            get { return expressionSets; }
            // The cast throws InvalidCastException for any list that is not a
            // BindingList<ExpressionsSet>; null passes through unchanged.
            set { expressionSets = (BindingList<ExpressionsSet>)value; }
        }
        #endregion Properties

        #region ctor
        /// <summary>
        /// Runs once, before any instance exists, and fills the static property-name fields from
        /// lambdas so the bindings use names taken from the properties themselves.
        /// </summary>
        static DataExtractionForm()
        {
            TextBox txt = null;
            textboxTextPropertyName = ObjectTrait.ExtractPropertyName(txt, () => txt.Text);

            ComboBox cmb = null;
            comboSelectedItemPropertyName = ObjectTrait.ExtractPropertyName(cmb, () => cmb.SelectedItem);

            CheckBox chk = null;
            checkboxPropertyName = ObjectTrait.ExtractPropertyName(txt, () => chk.Checked);

            Expression exp = null;
            expressionNamePropertyName = ObjectTrait.ExtractPropertyName(exp, () => exp.Name);
            expressionValuePropertyName = ObjectTrait.ExtractPropertyName(exp, () => exp.Value);
            expressionActionPropertyName = ObjectTrait.ExtractPropertyName(exp, () => exp.Action);
            expressionFirstOnlyPropertyName = ObjectTrait.ExtractPropertyName(exp, () => exp.FirstOnly);

            ExpressionsSet expressionsSet = null;
            expressionSetNamePropertyName = ObjectTrait.ExtractPropertyName(expressionsSet, () => exp.Name);
        }

        /// <summary>
        /// Order matters here: InitializeComponent must run first so the controls exist, and the
        /// controller must exist before the overlays, which receive it. Its settings for the grid
        /// override the values set during InitializeComponent.
        /// </summary>
        public DataExtractionForm()
        {
            InitializeComponent();

            controller = new DataExtractionFormController(this);
            Controller = controller;

            emptyGridC2A = new EmptyControlC2A<DataGridView>(new RowAndColumnDataGridViewWrapper(dgResults){ItemsMinNumber = 2}, controller)
                               {
                                   LabelMessage = Strings.EmptyDataExtractionGridLabelMessage,
                                   LinkMessage = Strings.EmptyDataExtractionGridLinkMessage
                               };
            emptyGridC2A.AddTheFirstItem += EmptySessionsGridC2A_AddTheFirstItem;

            // The combo items must be in place before any expression is bound, because
            // BindExpressionToUI selects an item by index.
            controller.InitExpressionActionComboItems();
            // DataSource is assigned before DisplayMember so the list box shows each Expression's
            // Name rather than its ToString.
            lsbExpressions.DataSource = workingExpressions;

            Expression expr = null;
            lsbExpressions.DisplayMember = ObjectTrait.ExtractPropertyName(expr, () => expr.Name);

            emptyListBoxC2A = new EmptyControlC2A<ListBox>(new ListBoxWrapper<BindingList<Expression>>(lsbExpressions), controller)
                                  {
                                      LabelMessage = Strings.EmptyDataExtractionGridLabelMessage,
                                      LinkMessage = Strings.EmptyDataExtractionGridLinkMessage
                                  };
            emptyListBoxC2A.AddTheFirstItem += EmptyListBoxExpressionsC2A_AddTheFirstItem;

            dgResults.AutoGenerateColumns = false;
            // Url and Title are marked mandatory, and their Names change from "colUrl" and
            // "colTitle" to "Url" and "Title" so name-based lookups such as GetExpressions,
            // OnShowInSomewhere and ChoseMenuItemsForPage see them as plain property names. The
            // Tag values give them an Expression like every other column.
            dgResults.MandatoryColumns = new List<object> { colUrl, colTitle };
            colUrl.Name = "Url";
            colTitle.Name = "Title";
            colUrl.Tag = new Expression { Name = colUrl.Name };
            colTitle.Tag = new Expression { Name = colTitle.Name };
            dgResults.MultiSelect = true;
            dgResults.PropertyInfoRetriever = new DataGridViewSnippetsRowPropertyInfoRetriever();

            // The toolbar, panel and grid start disabled; BindExpressionSetToUI or the
            // controller's enable calls turn them on once a set is chosen.
            toolStrip.Enabled = false;
            pnlControls.Enabled = false;
            dgResults.Enabled = false;

            cmbExtractWhat.SelectedIndexChanged += cmbExtractWhat_SelectedIndexChanged;

            // These lambdas only call the controller's VSSHELP_ hooks for each control; they
            // cannot be detached individually and live as long as the form.
            tsNewDropDownButton.Click += (sender, e) => controller.VSSHELP_NewDropDownButton_Click();
            lblSetName.Click += (sender, e) => controller.VSSHELP_SetName_Click();
            txtSetName.Click += (sender, e) => controller.VSSHELP_SetName_Click();
            lsbExpressions.Click += (sender, e) => controller.VSSHELP_Expressions_Click();
            lblExpressionName.Click += (sender, e) => controller.VSSHELP_ExpressionName_Click();
            txtExpressionName.Click += (sender, e) => controller.VSSHELP_ExpressionName_Click();
            lblExpressionValue.Click += (sender, e) => controller.VSSHELP_ExpressionValue_Click();
            txtExpressionValue.Click += (sender, e) => controller.VSSHELP_ExpressionValue_Click();
            lblExtractWhat.Click += (sender, e) => controller.VSSHELP_ExtractWhat_Click();
            cmbExtractWhat.Click += (sender, e) => controller.VSSHELP_ExtractWhat_Click();
        }

        /// <summary>
        /// Both overlays route the click to the New expression path, so adding a first item from an
        /// empty view behaves exactly like pressing the New button.
        /// </summary>
        private void EmptySessionsGridC2A_AddTheFirstItem(object sender, EventArgs e)
        {
            tsNewButton_Click(sender, e);
        }

        private void EmptyListBoxExpressionsC2A_AddTheFirstItem(object sender, EventArgs e)
        {
            tsNewButton_Click(sender, e);
        }

        /// <summary>
        /// The overlay messages were copied from Strings at construction, so they must be
        /// reassigned here after the UI language changes.
        /// </summary>
        public override void RefreshLocalizedContent()
        {
            base.RefreshLocalizedContent();
            emptyGridC2A.LabelMessage = Strings.EmptyDataExtractionGridLabelMessage;
            emptyGridC2A.LinkMessage = Strings.EmptyDataExtractionGridLinkMessage;

            emptyListBoxC2A.LabelMessage = Strings.EmptyDataExtractionGridLabelMessage;
            emptyListBoxC2A.LinkMessage = Strings.EmptyDataExtractionGridLinkMessage;
        }

        #endregion ctor

        #region tab handling
        /// <summary>
        /// The decision whether this tab handles the given parameter rests entirely with the
        /// controller.
        /// </summary>
        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }
        #endregion tab handling

        #region DataRetrieval

        public void SetGwtPreferredSiteProperty(string baseUri)
        {
            dgResults.GwtPreferredSiteProperty = baseUri;
        }

        /// <summary>
        /// The controller fills the combo through this method. BindExpressionToUI casts Action
        /// straight to SelectedIndex, and the combo handler parses the item text with Enum.Parse,
        /// so items must be added in ExpressionAction order and spelled like the enum names. For
        /// example, an Action whose value is 2 selects the third item.
        /// </summary>
        public void ExtractWhatAdd(string item)
        {
            cmbExtractWhat.Items.Add(item);
        }

        public int ExtractWhatCount
        {
            get { return cmbExtractWhat.Items.Count; }
        }

        public int ExtractWhatSelectedIndex
        {
            set { cmbExtractWhat.SelectedIndex = value; }
        }

        public bool NewButtonEnabled
        {
            set { tsNewButton.Enabled = value; }
        }

        public bool DeleteButtonEnabled
        {
            set { tsDeleteButton.Enabled = value; }
        }

        /// <summary>
        /// Counts the list box items, which equals workingExpressions.Count only while the list box
        /// is bound to that same list.
        /// </summary>
        public int ExpressionsCount
        {
            get { return lsbExpressions.Items.Count; }
        }

        /// <summary>
        /// ElementAt on the BindingList throws ArgumentOutOfRangeException unless 0 &lt;= index
        /// &lt; Count.
        /// </summary>
        public Expression GetExpression(int index)
        {
            return workingExpressions.ElementAt(index);
        }

        #endregion DataRetrieval

        #region ApplyExpression



        /// <summary>
        /// Applies the expressions one at a time in list order. The first call that returns true
        /// stops the loop and skips ApplyExpression2. An empty list goes straight to
        /// ApplyExpression2.
        /// </summary>
        private void btnApplyExpression_Click(object sender, EventArgs e)
        {
            controller.VSSHELP_ApplyExpression_Click();
            bool aborted = false;
            foreach (var expression in workingExpressions)
            {
                aborted = controller.ApplyExpression(expression);
                if (aborted)
                {
                    return;
                }
            }
            controller.ApplyExpression2();
        }

        /// <summary>
        /// Takes a snapshot of the columns into an array, then returns a lazily evaluated query
        /// over that snapshot. It matches on column Name without regard to case, so "price" finds a
        /// "Price" column. It may yield several items, and yields null for a matching column whose
        /// Tag is not an Expression.
        /// </summary>
        public IEnumerable<Expression> GetExpressions(Expression expression)
        {
            var columns = new DataGridViewColumn[dgResults.Columns.Count];
            dgResults.Columns.CopyTo(columns, 0);
            var list = new List<DataGridViewColumn>(columns);

            IEnumerable<Expression> tags = from c in list
                                           where string.Compare(c.Name, expression.Name, StringComparison.InvariantCultureIgnoreCase) == 0
                                           select c.Tag as Expression;
            return tags;
        }

        #endregion ApplyExpression

        #region IDataExtractionFormView
        /// <summary>
        /// The name and set-name boxes share columnErrorProvider, so a Clear triggered from either
        /// box removes both messages. The padding of -20 pulls the icon back over the right edge of
        /// the text box, and focus moves to the box in error.
        /// </summary>
        public void SetTxtExpressionNameErrorProvider(string message)
        {
            columnErrorProvider.SetIconPadding(txtExpressionName, -20);
            columnErrorProvider.SetError(txtExpressionName, message);
            txtExpressionName.Focus();
        }

        public void SetTxtExpressionValueErrorProvider(string message)
        {
            xPathErrorProvider.SetIconPadding(txtExpressionValue, -20);
            xPathErrorProvider.SetError(txtExpressionValue, message);
            txtExpressionValue.Focus();
        }

        public void SetTxtSetNameErrorProvider(string message)
        {
            columnErrorProvider.SetIconPadding(txtSetName, -20);
            columnErrorProvider.SetError(txtSetName, message);
            txtSetName.Focus();
        }

        /// <summary>
        /// The error providers are cleared before the ProcessEvents check, so an error disappears
        /// even when the text changes through code.
        /// </summary>
        private void txtSetName_TextChanged(object sender, EventArgs e)
        {
            columnErrorProvider.Clear();
            xPathErrorProvider.Clear();

            if (!ProcessEvents)
                return;
            controller.SetDirty(true);
        }

        private void txtExpressionValue_TextChanged(object sender, EventArgs e)
        {
            xPathErrorProvider.Clear();

            if (!ProcessEvents) return;
            controller.SetDirty(true);
        }

        private void txtExpressionName_TextChanged(object sender, EventArgs e)
        {
            columnErrorProvider.Clear();

            if (!ProcessEvents) return;
            controller.SetDirty(true);
        }

        /// <summary>
        /// Unlike the other detail controls, the combo is not data bound, so the selected
        /// expression's Action is written here by parsing the item text. The handler does nothing
        /// while ProcessEvents is off, such as while BindExpressionToUI sets the index, or when no
        /// expression is selected.
        /// </summary>
        private void cmbExtractWhat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ProcessEvents)   return;
            if (controller.SelectedExpression == null) return;

            controller.SetDirty(true);
            controller.SelectedExpression.Action = (ExpressionAction)Enum.Parse(typeof(ExpressionAction), cmbExtractWhat.SelectedItem.ToString());
        }

        /// <summary>
        /// The VSSHELP hook runs before the ProcessEvents check, so it also runs on changes made by
        /// code. The checked value reaches the expression through the binding made in
        /// BindExpressionToUI.
        /// </summary>
        private void chkFirstOnly_CheckedChanged(object sender, EventArgs e)
        {
            controller.VSSHELP_FirstOnly_Click();
            if (!ProcessEvents) return;
            controller.SetDirty(true);
        }

        private void btnDeleteExpression_Click(object sender, EventArgs e)
        {
            controller.VSSHELP_DeleteButton_Click();
            controller.DeleteExpression();
        }

        public void ClearXPathErrorProvider()
        {
            xPathErrorProvider.Clear();
        }

        /// <summary>
        /// lastOne is computed before removal, from a name match without regard to case against the
        /// final list item. The list box index captured before removal then points at the following
        /// item. Example: with A, B, C and B selected at index 1, removing B selects
        /// workingExpressions[1], which is C. This neighbour pick fits only when the deleted
        /// expression was the selected one. When the list becomes empty, the selection is cleared
        /// through the controller.
        /// </summary>
        public void DeleteExpression(Expression expression)
        {
            bool lastOne = string.Compare(workingExpressions.Last().Name, expression.Name, StringComparison.InvariantCultureIgnoreCase) == 0;
            var index = lsbExpressions.SelectedIndex;
            // The grid column goes first, while the expression is still in the list.
            dgResults.Columns.RemoveColumn(expression);
            workingExpressions.Remove(expression);

            if (!lastOne)
            {
                controller.SetSelectedExpression(workingExpressions[index], true);
            }

            if (workingExpressions == null || workingExpressions.Count == 0)
            {
                controller.SetSelectedExpression(null, true);
            }
        }
        #endregion IDataExtractionFormView

        #region IDataExtractionFormDlgManagerView
        /// <summary>
        /// All dialogs go through TheApp.Instance.ShowMessageBox with the form as owner.
        /// </summary>
        public void ShowMessageBoxError(string message, string title)
        {
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error));
        }

        public void ShowMessageBoxWarning(string message, string title)
        {
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning));
        }

        /// <summary>
        /// No is the default button. Only Yes gives true; every other result, including the initial
        /// None, gives false.
        /// </summary>
        public bool ShowShowMessageBoxConfirm(string message, string title)
        {
            DialogResult dialogResult = DialogResult.None;
            TheApp.Instance.ShowMessageBox(() => dialogResult = MessageBox.Show(this, message
                                                                                , title
                                                                                , MessageBoxButtons.YesNo
                                                                                , MessageBoxIcon.Warning
                                                                                , MessageBoxDefaultButton.Button2));
            
            return dialogResult == DialogResult.Yes;
        }

        /// <summary>
        /// Yes is the default here. It maps to true and No maps to false; Cancel, and anything else
        /// including None, maps to null.
        /// </summary>
        public bool? ShowShowMessageBoxYesNoCancel(string message, string title)
        {
            DialogResult dialogResult = DialogResult.None;
            TheApp.Instance.ShowMessageBox(() => dialogResult = MessageBox.Show(this, message
                                                                                , title
                                                                                , MessageBoxButtons.YesNoCancel
                                                                                , MessageBoxIcon.Warning
                                                                                , MessageBoxDefaultButton.Button1));
            switch (dialogResult)
            {
                case DialogResult.No:
                    return false;
                case DialogResult.Yes:
                    return true;
                case DialogResult.Cancel:
                    return null;
            }
            return null;
        }
        #endregion

        #region IDataExtractionFormView
        /// <summary>
        /// Unlike the direct toggles further down, this one switches the main toolbar, the panel
        /// and the grid together through SynchronizationContext.SafeSend.
        /// </summary>
        public void EnableControlsPrepareData(bool enable)
        {
            SynchronizationContext.SafeSend(obj =>
                                                {
                                                    mainToolStrip.Enabled = enable;
                                                    pnlControls.Enabled = enable;
                                                    dgResults.Enabled = enable;
                                                }, null);
        }

        #endregion

        #region FormLifeTime
        /// <summary>
        /// The controller aborts before the base form does.
        /// </summary>
        public override void Abort()
        {
            controller.Abort();
            base.Abort();
        }
        #endregion

        #region IMainView Members
        public string FormText
        {
            get { return Text; }
            set { Text = value; }
        }

        #endregion

        #region IOneSessionStatisticsView

        public void SortableBind(Collection<DataGridViewSnippetsRow> list, ExportContext context)
        {
            dgResults.SortableBind(list, context);
        }

        /// <summary>
        /// Old bindings are removed first so edits no longer reach the previously shown expression.
        /// New bindings use OnPropertyChanged, so every keystroke writes to the expression at once.
        /// A null expression disables the detail controls and resets them to an empty name and
        /// value, the first action and a checked First-only box.
        /// </summary>
        public void BindExpressionToUI(Expression expression)
        {
            //Bindings
            // Mono's Clear leaves a binding subscribed to its control's changes, so it would still
            // write into the previous expression: it is told never to write first.
            if (Type.GetType("Mono.Runtime") != null)
                foreach (Control control in new Control[] { txtExpressionName, txtExpressionValue, chkFirstOnly })
                    foreach (Binding binding in control.DataBindings)
                        binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            txtExpressionName.DataBindings.Clear();
            txtExpressionValue.DataBindings.Clear();
            cmbExtractWhat.DataBindings.Clear();
            chkFirstOnly.DataBindings.Clear();

            bool isSpecified = expression != null;
            this.txtExpressionName.Enabled = isSpecified;
            this.cmbExtractWhat.Enabled = isSpecified;
            this.txtExpressionValue.Enabled = isSpecified;
            this.chkFirstOnly.Enabled = isSpecified;           

            if (isSpecified)
            {
                txtExpressionName.DataBindings.Add(textboxTextPropertyName, expression, expressionNamePropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
                // The combo is unbound, so its index is set by hand with ProcessEvents cleared;
                // otherwise its handler would mark the set dirty and write the Action back. The
                // earlier flag value is restored afterwards.
                bool processEvents = ProcessEvents;
                ProcessEvents = false;
                cmbExtractWhat.SelectedIndex = (int)expression.Action;
                ProcessEvents = processEvents;
                txtExpressionValue.DataBindings.Add(textboxTextPropertyName, expression, expressionValuePropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
                chkFirstOnly.DataBindings.Add(checkboxPropertyName, expression, expressionFirstOnlyPropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
            }
            else
            {
                this.txtExpressionName.Text = string.Empty;
                this.txtExpressionValue.Text = string.Empty;
                this.cmbExtractWhat.SelectedIndex = 0;
                this.chkFirstOnly.Checked = true;
            }
        }

        private void tsNewButton_Click(object sender, EventArgs e)
        {
            controller.VSSHELP_NewButton_Click();
            controller.NewButton();
        }

        /// <summary>
        /// Acts only when the sender is an Expression, and then realigns the list text and the
        /// matching grid column.
        /// </summary>
        private void expression_NameChanged(object sender, EventArgs e)
        {
            var expr = sender as Expression;
            if (expr != null)
            {
                AlignUIData(expr);
            }
        }

        /// <summary>
        /// Matches by Name without regard to case, not by reference. SelectedItem is set only when
        /// it differs, so SelectedIndexChanged is not raised again for no change. An unknown name
        /// clears the selection to -1, and a null expression leaves the selection as it is.
        /// </summary>
        public void SelectExpression(Expression expression)
        {
            if (expression != null)
            {
                bool found = false;
                foreach (var item in lsbExpressions.Items)
                {
                    if (string.Compare((item as Expression).Name, expression.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        if (lsbExpressions.SelectedItem != item)
                        {
                            lsbExpressions.SelectedItem = item;
                        }
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    lsbExpressions.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// ProcessEvents is held off while the controller rebinds the details for the new item, so
        /// filling the controls does not mark the set dirty.
        /// </summary>
        private void lsbExpressions_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool processEvents = ProcessEvents;
            ProcessEvents = false;

            controller.SetSelectedExpression(lsbExpressions.SelectedItem as Expression, true);

            ProcessEvents = processEvents;
            }

        /// <summary>
        /// Finds the column by Tag reference because its Name still holds the old name. It then
        /// copies the new name into the header, the Name and the DataPropertyName, so name lookups
        /// and row binding follow the rename.
        /// </summary>
        public void AlignUIData(Expression expression)
        {
            xPathErrorProvider.Clear();
            controller.EnableDisableControls(false);

            // Clearing DisplayMember and setting it back forces the list box to redraw the item
            // text after a rename; assigning the same value again would not refresh it.
            lsbExpressions.DisplayMember = string.Empty;
            Expression expr = null;
            lsbExpressions.DisplayMember = ObjectTrait.ExtractPropertyName(expr, () => expr.Name);

            DataGridViewColumn col = null;
            foreach (DataGridViewColumn temp in dgResults.Columns)
            {
                if (temp.Tag == expression)
                {
                    col = temp;
                    break;
                }
            }

            if (col != null)
            {
                col.HeaderText = expression.Name;
                col.Name = expression.Name;
                col.DataPropertyName = expression.Name;
            }
        }

        /// <summary>
        /// Header clicks arrive with a row or column index of -1 and are ignored. Only the right
        /// button opens the context menu.
        /// </summary>
        private void dgResults_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            controller.VSSHELP_Results_Click(e.ColumnIndex);

            if (e.Button == MouseButtons.Right)
                SetCellContextMenu(e, dgResults, contextMenuStrip);
        }

        /// <summary>
        /// The clicked cell is made current first so the menu actions, which read the selection,
        /// act on it. The menu is shown only for bound columns on rows backed by a
        /// DataGridViewSnippetsRow. e.X and e.Y are relative to the cell, so a cell at (100, 40)
        /// clicked at (5, 3) places the menu at (105, 43) in grid coordinates.
        /// </summary>
        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (!grid.Columns[e.ColumnIndex].IsDataBound) return;
            var item = grid.Rows[e.RowIndex].DataBoundItem as DataGridViewSnippetsRow;
            if (item == null) return;

            var choosenToolStrips = ChoseMenuItemsForPage(item, e.ColumnIndex);
            SiteTree.SetMenuItemsVisibility(contextMenu, choosenToolStrips);

            var rect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            contextMenu.Show(grid, new Point(rect.Left + e.X, rect.Top + e.Y));
        }

        /// <summary>
        /// The Url column offers Browse and the Title column offers nothing. Any other column
        /// offers Show in code and Show in DOM only when the row's snippet map has a key equal to
        /// that column's Name.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItemsForPage(DataGridViewSnippetsRow item, int columnIndex)
        {
            var choosenToolStrips = new List<ToolStripItem>();

            if (columnIndex == colUrl.Index)
                choosenToolStrips.Add(miBrowseUrl);

            if (columnIndex != colUrl.Index && columnIndex != colTitle.Index)
            {
                //if column has contexts, extracted items may be highlighted in the both external tools
                string propertyName = dgResults.Columns[columnIndex].Name;
                // GetProperty reads the row's snippet map using this postfix. The result is cast,
                // so anything other than a Dictionary<string, SnippetDescriptor> throws
                // InvalidCastException.
                string snippetsPostfix = "___Snippets";
                var snippets = (Dictionary<string, SnippetDescriptor>)DataExtractionFormController.GetProperty(item, snippetsPostfix);
                if (snippets.ContainsKey(propertyName))
                {
                    choosenToolStrips.Add(miShowInCode);
                    choosenToolStrips.Add(miShowInDOM);
                }
            }

            return choosenToolStrips;
        }

        private void miBrowseUrl_Click(object sender, EventArgs e)
        {
            controller.BrowseUrl(Handle);
        }

        private void miShowInCode_Click(object sender, EventArgs e)
        {
            OnShowInSomewhere(controller.OnShowInCode);
        }

        private void miShowInDOM_Click(object sender, EventArgs e)
        {
            OnShowInSomewhere(controller.OnShowInDom);
        }

        /// <summary>
        /// Uses only the first selected cell, since MultiSelect is on. The column Name serves as
        /// the snippet key, the same key ChoseMenuItemsForPage checked.
        /// </summary>
        private void OnShowInSomewhere(DataExtractionFormController.OnShowInDelegate onShowInDelegate)
        {
            var selectedCells = dgResults.SelectedCells;
            if (selectedCells != null && selectedCells.Count > 0)
            {
                DataGridViewCell cell = selectedCells[0];
                var item = dgResults.Rows[cell.RowIndex].DataBoundItem as DataGridViewSnippetsRow;
                if (item == null) return;
                var propertyName = dgResults.Columns[cell.ColumnIndex].Name;
                controller.OnShowInSomewhere(onShowInDelegate, item, propertyName);
            }
        }

        public DataGridViewSnippetsRow GetSelectedItem()
        {
            var rowItem = GridToolsHelper.GetCurrentRowItem<DataGridViewSnippetsRow>(dgResults);
            return rowItem;
        }

        private void dgResults_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            controller.CellEnter();
        }

        #endregion IOneSessionStatisticsView

        #region Toolbar
        private void tsNewColumnsSet_Click(object sender, EventArgs e)
        {
            controller.NewColumnsSet();
        }

        private void tsmiNewFromExisting_Click(object sender, EventArgs e)
        {
            controller.NewFromExisting();
        }

        #endregion Toolbar

        #region SetPicker

        /// <summary>
        /// The out values are preset to null and -1, so they keep those values when the picker is
        /// not closed with OK. The controller's current set is preselected when present. The picker
        /// is disposed only after its selection has been read.
        /// </summary>
        public bool ShowExpressionPicker(out ExpressionsSet selectedExpressionSet, out int selectedExpressionSetIndex)
        {
            selectedExpressionSet = null;
            selectedExpressionSetIndex = -1;
            using (var expressionPicker = new ExpressionPicker())
            {
                expressionPicker.SetExpressions(expressionSets);
                if (controller.selectedExpressionSet != null)
                {
                    expressionPicker.SetSelectedExpression(controller.selectedExpressionSet);
                }
                var res = expressionPicker.ShowDialog(this);
                if (res != DialogResult.OK) return false;

                selectedExpressionSet = expressionPicker.GetSelectedExpressionSet();
                selectedExpressionSetIndex = expressionPicker.GetSelectedExpressionSetIndex();
            }
            return true;
        }

        #endregion SetPicker

        #region Expression Set Manipulation
        /// <summary>
        /// Only the field is replaced: the list box keeps showing the previous list until
        /// SetExpressionsDataSource rebinds it, while AddExpression already writes to the new one.
        /// </summary>
        public void CreateWorkingExpressions()
        {
            workingExpressions = new BindingList<Expression>();
        }

        public void AddExpression(Expression expression, bool notUsed = false)
        {
            workingExpressions.Add(expression);
        }

        private void tsLoadColumnsSet_Click(object sender, EventArgs e)
        {
            controller.VSSHELP_LoadColumnsSet_Click();
            controller.LoadColumnsSet();
            EnsureEmptyControlVisibility();
        }

        /// <summary>
        /// Both overlays follow the working expression count, not the grid row count.
        /// </summary>
        private void EnsureEmptyControlVisibility()
        {
            bool isEmpty = workingExpressions.Count == 0;
            emptyGridC2A.ForceVisibility(isEmpty);
            emptyListBoxC2A.ForceVisibility(isEmpty);
        }

        private void tsSaveColumnsSet_Click(object sender, EventArgs e)
        {
            controller.VSSHELP_SaveColumnsSet_Click();
            controller.SaveColumnsSet();
        }

        /// <summary>
        /// Validating the active control commits OnValidation bindings, such as the set name in
        /// txtSetName, to their source. Mono's Validate does nothing; its ValidateChildren validates.
        /// </summary>
        public void ValidateForm()
        {
            if (Type.GetType("Mono.Runtime") != null) ValidateChildren(); else Validate();
        }

        private void tsDiscardColumnsSet_Click(object sender, EventArgs e)
        {
            controller.VSSHELP_DiscardColumnsSet_Click();
            controller.DiscardColumnsSet();
            EnsureEmptyControlVisibility();
        }

        private void tsDeleteColumnsSet_Click(object sender, EventArgs e)
        {
            controller.VSSHELP_DeleteColumnsSet_Click();
            controller.DeleteColumnsSet();
        }

        /// <summary>
        /// The controller call runs inside a LayoutHelper scope over both overlays; the helper is
        /// disposed when the block ends, even on an exception.
        /// </summary>
        public void SetSelectedExpressionsSet(ExpressionsSet expressionsSet, int expressionsSetIndex = -1)
        {
            using (new LayoutHelper(emptyGridC2A, emptyListBoxC2A))
            {
                controller.SetSelectedExpressionsSetInt(expressionsSet, expressionsSetIndex);
            }
        }
        #endregion Expression Set Manipulation


        #region IDataExtractionFormView Members


        /// <summary>
        /// The BindingList constructor wraps the given list rather than copying it, so adds and
        /// removes through the result change that list. A null argument gives a new, unconnected
        /// empty list.
        /// </summary>
        public ICollection CreateExpressionList(IList<Expression> expressionsSet)
        {
            return expressionsSet != null ? new BindingList<Expression>(expressionsSet) : new BindingList<Expression>();
        }

        public ICollection WorkingExpressions
        {
            get { return workingExpressions; }
        }

        /// <summary>
        /// Expects a BindingList&lt;Expression&gt;, as CreateExpressionList returns; a source of
        /// any other type leaves workingExpressions null while the list box still shows it.
        /// </summary>
        public void SetExpressionsDataSource(ICollection source)
        {
            workingExpressions = source as BindingList<Expression>;
            lsbExpressions.DataSource = source;
        }

        public void AddColumn(string exprName, Expression expr)
        {
            dgResults.AddColumn(exprName, expr);
        }

        public void RemoveColumn(Expression expression)
        {
            dgResults.Columns.RemoveColumn(expression);
        }


        /// <summary>
        /// ProcessEvents is cleared while binding and set to true at the end, whatever it was
        /// before. The OnValidation mode writes the set name only when txtSetName validates, for
        /// example through ValidateForm. A null set clears and disables the name box, the panel and
        /// the grid.
        /// </summary>
        public void BindExpressionSetToUI(ExpressionsSet expressionsSet)
        {
            ProcessEvents = false;
            //Bindings
            // As in BindExpressionToUI: Mono's cleared binding would still write into the set shown before.
            if (Type.GetType("Mono.Runtime") != null)
                foreach (Binding binding in txtSetName.DataBindings)
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            txtSetName.DataBindings.Clear();

            if (expressionsSet != null)
            {
                txtSetName.Enabled = true;
                txtSetName.DataBindings.Add(textboxTextPropertyName, expressionsSet, expressionSetNamePropertyName, false, DataSourceUpdateMode.OnValidation);

                pnlControls.Enabled = true;
                dgResults.Enabled = true;
            }
            else
            {
                txtSetName.Text = string.Empty;
                txtSetName.Enabled = false;

                pnlControls.Enabled = false;
                dgResults.Enabled = false;
            }
            ProcessEvents = true;
        }

        /// <summary>
        /// These explicit members flip a single control's Enabled flag and are reachable only
        /// through IDataExtractionFormView.
        /// </summary>
        void IDataExtractionFormView.EnableDisableToolbar(bool enabled)
        {
            this.toolStrip.Enabled = enabled;
        }

        void IDataExtractionFormView.EnableDisableControlsPanel(bool enabled)
        {
            this.pnlControls.Enabled = enabled;
        }

        void IDataExtractionFormView.EnableDisableResultGrid(bool enabled)
        {
            this.dgResults.Enabled = enabled;
        }

        /// <summary>
        /// The Apply button takes the theme's action colour when enabled and the plain control
        /// colour when disabled, both set through mainToolStrip's helper methods.
        /// </summary>
        public void EnableDisableApplyButton(bool enabled)
        {
            Color color =enabled ? ThemeManager.CurrentTheme.ActionButton2: SystemColors.Control;
            mainToolStrip.SetToolStripItemBackColor(tsApplyExpression, color);
            mainToolStrip.SetToolStripItemEnabled(tsApplyExpression, enabled);
        }

        void IDataExtractionFormView.EnableDisableDiscardColumnsSetButton(bool enabled)
        {
            this.tsDiscardColumnsSet.Enabled = enabled;
        }

        void IDataExtractionFormView.EnableDisableNewDropDownButton(bool enabled)
        {
            this.tsNewDropDownButton.Enabled = enabled;
        }

        void IDataExtractionFormView.EnableDisableLoadColumnsSetButton(bool enabled)
        {
            this.tsLoadColumnsSet.Enabled = enabled;
        }

        void IDataExtractionFormView.EnableDisableDeleteColumnsSetButton(bool enabled)
        {
            this.tsDeleteColumnsSet.Enabled = enabled;
        }

        void IDataExtractionFormView.EnableDisableSaveColumnsSetButton(bool enabled)
        {
            this.tsSaveColumnsSet.Enabled = enabled;
        }

        /// <summary>
        /// Clears only rows; the expression columns remain.
        /// </summary>
        public void ClearResults()
        {
            dgResults.Rows.Clear();
        }

        public DataGridViewExController GetDataGridViewExController()
        {
            return dgResults.Controller;
        }
        #endregion


        #region ICloseView Members

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        /// <summary>
        /// Reports the form's own IsDisposed state.
        /// </summary>
        public bool IsFormDisposed
        {
            get
            {
                return IsDisposed;
            }
        }

        public bool IsSomethingDisposed()
        {
            return false;
        }

        #endregion

        #region Designer
        /// <summary>
        /// Owns the error providers and the context menu created with it, and is released in
        /// Dispose.
        /// </summary>
        private IContainer components = null;

        private ToolStrip mainToolStrip;
        private ToolStripButton tsApplyExpression;
        private DataGridViewEx dgResults;
        private DataGridViewTextBoxColumn colUrl;
        private DataGridViewTextBoxColumn colTitle;
        private ErrorProvider xPathErrorProvider;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem miBrowseUrl;
        private ToolStripMenuItem miShowInCode;
        private ToolStripMenuItem miShowInDOM;
        private ErrorProvider columnErrorProvider;
        private Panel pnlControls;
        private SplitContainer splitContainerColumns;
        private ToolStrip toolStrip;
        private ToolStripButton tsNewButton;
        private ToolStripButton tsDeleteButton;
        private ListBox lsbExpressions;
        private CheckBox chkFirstOnly;
        private ComboBox cmbExtractWhat;
        private Label lblExpressionName;
        private Label lblExtractWhat;
        private TextBox txtExpressionName;
        private TextBox txtExpressionValue;
        private Label lblExpressionValue;
        private ToolStrip miniToolStrip;
        private ToolStripButton tsLoadColumnsSet;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsSaveColumnsSet;
        private ToolStripButton tsDiscardColumnsSet;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsDeleteColumnsSet;
        private ToolStripSeparator toolStripSeparator3;
        private Label lblSetName;
        private TextBox txtSetName;
        private ToolStripDropDownButton tsNewDropDownButton;
        private ToolStripMenuItem tsmiNew;
        private ToolStripMenuItem tsmiNewFromExisting;

        /// <summary>
        /// Only when disposing: each overlay handler is detached before that overlay is
        /// disposed and its field is nulled, then the base class disposes last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                TheApp.Instance.EditionChanged -= controller.Instance_EditionChanged;
                if (emptyGridC2A != null)
                {
                    emptyGridC2A.AddTheFirstItem -= EmptySessionsGridC2A_AddTheFirstItem;
                    emptyGridC2A.Dispose();
                    emptyGridC2A = null;
                }
                if (emptyListBoxC2A != null)
                {
                    emptyListBoxC2A.AddTheFirstItem -= EmptyListBoxExpressionsC2A_AddTheFirstItem;
                    emptyListBoxC2A.Dispose();
                    emptyListBoxC2A = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies their text and layout from the form's resources and wires
        /// the handlers. The grid's MultiSelect=false and null MandatoryColumns set here are later
        /// replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataExtractionForm));
            this.mainToolStrip = new ToolStrip();
            this.tsNewDropDownButton = new ToolStripDropDownButton();
            this.tsmiNew = new ToolStripMenuItem();
            this.tsmiNewFromExisting = new ToolStripMenuItem();
            this.tsLoadColumnsSet = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsSaveColumnsSet = new ToolStripButton();
            this.tsDiscardColumnsSet = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsDeleteColumnsSet = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tsApplyExpression = new ToolStripButton();
            this.dgResults = new DataGridViewEx();
            this.colUrl = new DataGridViewTextBoxColumn();
            this.colTitle = new DataGridViewTextBoxColumn();
            this.xPathErrorProvider = new ErrorProvider(this.components);
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.miBrowseUrl = new ToolStripMenuItem();
            this.miShowInCode = new ToolStripMenuItem();
            this.miShowInDOM = new ToolStripMenuItem();
            this.columnErrorProvider = new ErrorProvider(this.components);
            this.lblExpressionValue = new Label();
            this.txtExpressionValue = new TextBox();
            this.txtExpressionName = new TextBox();
            this.lblExtractWhat = new Label();
            this.lblExpressionName = new Label();
            this.cmbExtractWhat = new ComboBox();
            this.chkFirstOnly = new CheckBox();
            this.miniToolStrip = new ToolStrip();
            this.splitContainerColumns = new SplitContainer();
            this.toolStrip = new ToolStrip();
            this.tsNewButton = new ToolStripButton();
            this.tsDeleteButton = new ToolStripButton();
            this.lsbExpressions = new ListBox();
            this.pnlControls = new Panel();
            this.lblSetName = new Label();
            this.txtSetName = new TextBox();
            this.mainToolStrip.SuspendLayout();
            ((ISupportInitialize)(this.dgResults)).BeginInit();
            ((ISupportInitialize)(this.xPathErrorProvider)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((ISupportInitialize)(this.columnErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.splitContainerColumns)).BeginInit();
            this.splitContainerColumns.Panel1.SuspendLayout();
            this.splitContainerColumns.Panel2.SuspendLayout();
            this.splitContainerColumns.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.CanOverflow = false;
            this.mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] {
                this.tsNewDropDownButton,
                this.tsLoadColumnsSet,
                this.toolStripSeparator1,
                this.tsSaveColumnsSet,
                this.tsDiscardColumnsSet,
                this.toolStripSeparator2,
                this.tsDeleteColumnsSet,
                this.toolStripSeparator3,
                this.tsApplyExpression});
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.ShowItemToolTips = false;
            // 
            // tsNewDropDownButton
            // 
            this.tsNewDropDownButton.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmiNew,
                this.tsmiNewFromExisting});
            resources.ApplyResources(this.tsNewDropDownButton, "tsNewDropDownButton");
            this.tsNewDropDownButton.Name = "tsNewDropDownButton";
            // 
            // tsmiNew
            // 
            this.tsmiNew.Name = "tsmiNew";
            resources.ApplyResources(this.tsmiNew, "tsmiNew");
            this.tsmiNew.Click += new EventHandler(this.tsNewColumnsSet_Click);
            // 
            // tsmiNewFromExisting
            // 
            this.tsmiNewFromExisting.Name = "tsmiNewFromExisting";
            resources.ApplyResources(this.tsmiNewFromExisting, "tsmiNewFromExisting");
            this.tsmiNewFromExisting.Click += new EventHandler(this.tsmiNewFromExisting_Click);
            // 
            // tsLoadColumnsSet
            // 
            resources.ApplyResources(this.tsLoadColumnsSet, "tsLoadColumnsSet");
            this.tsLoadColumnsSet.Name = "tsLoadColumnsSet";
            this.tsLoadColumnsSet.Click += new EventHandler(this.tsLoadColumnsSet_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsSaveColumnsSet
            // 
            resources.ApplyResources(this.tsSaveColumnsSet, "tsSaveColumnsSet");
            this.tsSaveColumnsSet.Name = "tsSaveColumnsSet";
            this.tsSaveColumnsSet.Click += new EventHandler(this.tsSaveColumnsSet_Click);
            // 
            // tsDiscardColumnsSet
            // 
            resources.ApplyResources(this.tsDiscardColumnsSet, "tsDiscardColumnsSet");
            this.tsDiscardColumnsSet.Name = "tsDiscardColumnsSet";
            this.tsDiscardColumnsSet.Click += new EventHandler(this.tsDiscardColumnsSet_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsDeleteColumnsSet
            // 
            resources.ApplyResources(this.tsDeleteColumnsSet, "tsDeleteColumnsSet");
            this.tsDeleteColumnsSet.Name = "tsDeleteColumnsSet";
            this.tsDeleteColumnsSet.Click += new EventHandler(this.tsDeleteColumnsSet_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsApplyExpression
            // 
            resources.ApplyResources(this.tsApplyExpression, "tsApplyExpression");
            this.tsApplyExpression.Name = "tsApplyExpression";
            this.tsApplyExpression.Click += new EventHandler(this.btnApplyExpression_Click);
            // 
            // dgResults
            // 
            this.dgResults.AllowUserToAddRows = false;
            this.dgResults.AllowUserToDeleteRows = false;
            this.dgResults.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.dgResults, "dgResults");
            this.dgResults.BackgroundColor = Color.White;
            this.dgResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResults.Columns.AddRange(new DataGridViewColumn[] {
                this.colUrl,
                this.colTitle});
            this.dgResults.EnableColumnsSelection = true;
            this.dgResults.MandatoryColumns = null;
            this.dgResults.MultiSelect = false;
            this.dgResults.Name = "dgResults";
            this.dgResults.ReadOnly = true;
            this.dgResults.RowContextMenu = null;
            this.dgResults.ShowRowNumbers = true;
            this.dgResults.CellEnter += new DataGridViewCellEventHandler(this.dgResults_CellEnter);
            this.dgResults.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgResults_CellMouseDown);
            // 
            // colUrl
            // 
            this.colUrl.DataPropertyName = "Url";
            resources.ApplyResources(this.colUrl, "colUrl");
            this.colUrl.Name = "colUrl";
            this.colUrl.ReadOnly = true;
            // 
            // colTitle
            // 
            this.colTitle.DataPropertyName = "Title";
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            // 
            // xPathErrorProvider
            // 
            this.xPathErrorProvider.ContainerControl = this;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.miBrowseUrl,
                this.miShowInCode,
                this.miShowInDOM});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miBrowseUrl
            // 
            this.miBrowseUrl.Name = "miBrowseUrl";
            resources.ApplyResources(this.miBrowseUrl, "miBrowseUrl");
            this.miBrowseUrl.Click += new EventHandler(this.miBrowseUrl_Click);
            // 
            // miShowInCode
            // 
            this.miShowInCode.Name = "miShowInCode";
            resources.ApplyResources(this.miShowInCode, "miShowInCode");
            this.miShowInCode.Click += new EventHandler(this.miShowInCode_Click);
            // 
            // miShowInDOM
            // 
            this.miShowInDOM.Name = "miShowInDOM";
            resources.ApplyResources(this.miShowInDOM, "miShowInDOM");
            this.miShowInDOM.Click += new EventHandler(this.miShowInDOM_Click);
            // 
            // columnErrorProvider
            // 
            this.columnErrorProvider.ContainerControl = this;
            // 
            // lblExpressionValue
            // 
            resources.ApplyResources(this.lblExpressionValue, "lblExpressionValue");
            this.lblExpressionValue.Name = "lblExpressionValue";
            // 
            // txtExpressionValue
            // 
            resources.ApplyResources(this.txtExpressionValue, "txtExpressionValue");
            this.txtExpressionValue.Name = "txtExpressionValue";
            this.txtExpressionValue.TextChanged += new EventHandler(this.txtExpressionValue_TextChanged);
            // 
            // txtExpressionName
            // 
            resources.ApplyResources(this.txtExpressionName, "txtExpressionName");
            this.txtExpressionName.Name = "txtExpressionName";
            this.txtExpressionName.TextChanged += new EventHandler(this.txtExpressionName_TextChanged);
            // 
            // lblExtractWhat
            // 
            resources.ApplyResources(this.lblExtractWhat, "lblExtractWhat");
            this.lblExtractWhat.Name = "lblExtractWhat";
            // 
            // lblExpressionName
            // 
            resources.ApplyResources(this.lblExpressionName, "lblExpressionName");
            this.lblExpressionName.Name = "lblExpressionName";
            // 
            // cmbExtractWhat
            // 
            this.cmbExtractWhat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbExtractWhat.FormattingEnabled = true;
            resources.ApplyResources(this.cmbExtractWhat, "cmbExtractWhat");
            this.cmbExtractWhat.Name = "cmbExtractWhat";
            this.cmbExtractWhat.SelectedIndexChanged += new EventHandler(this.cmbExtractWhat_SelectedIndexChanged);
            // 
            // chkFirstOnly
            // 
            resources.ApplyResources(this.chkFirstOnly, "chkFirstOnly");
            this.chkFirstOnly.Checked = true;
            this.chkFirstOnly.CheckState = CheckState.Checked;
            this.chkFirstOnly.Name = "chkFirstOnly";
            this.chkFirstOnly.UseVisualStyleBackColor = true;
            this.chkFirstOnly.CheckedChanged += new EventHandler(this.chkFirstOnly_CheckedChanged);
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
            this.miniToolStrip.Name = "miniToolStrip";
            // 
            // splitContainerColumns
            // 
            this.splitContainerColumns.FixedPanel = FixedPanel.Panel1;
            resources.ApplyResources(this.splitContainerColumns, "splitContainerColumns");
            this.splitContainerColumns.Name = "splitContainerColumns";
            // 
            // splitContainerColumns.Panel1
            // 
            this.splitContainerColumns.Panel1.Controls.Add(this.toolStrip);
            // 
            // splitContainerColumns.Panel2
            // 
            this.splitContainerColumns.Panel2.Controls.Add(this.lsbExpressions);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
                this.tsNewButton,
                this.tsDeleteButton});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tsNewButton
            // 
            resources.ApplyResources(this.tsNewButton, "tsNewButton");
            this.tsNewButton.Name = "tsNewButton";
            this.tsNewButton.Click += new EventHandler(this.tsNewButton_Click);
            // 
            // tsDeleteButton
            // 
            resources.ApplyResources(this.tsDeleteButton, "tsDeleteButton");
            this.tsDeleteButton.Name = "tsDeleteButton";
            this.tsDeleteButton.Click += new EventHandler(this.btnDeleteExpression_Click);
            // 
            // lsbExpressions
            // 
            resources.ApplyResources(this.lsbExpressions, "lsbExpressions");
            this.lsbExpressions.FormattingEnabled = true;
            this.lsbExpressions.Name = "lsbExpressions";
            this.lsbExpressions.SelectedIndexChanged += new EventHandler(this.lsbExpressions_SelectedIndexChanged);
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.splitContainerColumns);
            this.pnlControls.Controls.Add(this.chkFirstOnly);
            this.pnlControls.Controls.Add(this.cmbExtractWhat);
            this.pnlControls.Controls.Add(this.lblExpressionName);
            this.pnlControls.Controls.Add(this.lblExtractWhat);
            this.pnlControls.Controls.Add(this.txtExpressionName);
            this.pnlControls.Controls.Add(this.txtExpressionValue);
            this.pnlControls.Controls.Add(this.lblExpressionValue);
            resources.ApplyResources(this.pnlControls, "pnlControls");
            this.pnlControls.Name = "pnlControls";
            // 
            // lblSetName
            // 
            resources.ApplyResources(this.lblSetName, "lblSetName");
            this.lblSetName.Name = "lblSetName";
            // 
            // txtSetName
            // 
            resources.ApplyResources(this.txtSetName, "txtSetName");
            this.txtSetName.Name = "txtSetName";
            this.txtSetName.TextChanged += new EventHandler(this.txtSetName_TextChanged);
            // 
            // DataExtractionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblSetName);
            this.Controls.Add(this.txtSetName);
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.dgResults);
            this.Controls.Add(this.mainToolStrip);
            this.Name = "DataExtractionForm";
            this.Controls.SetChildIndex(this.mainToolStrip, 0);
            this.Controls.SetChildIndex(this.dgResults, 0);
            this.Controls.SetChildIndex(this.pnlControls, 0);
            this.Controls.SetChildIndex(this.txtSetName, 0);
            this.Controls.SetChildIndex(this.lblSetName, 0);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            ((ISupportInitialize)(this.dgResults)).EndInit();
            ((ISupportInitialize)(this.xPathErrorProvider)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((ISupportInitialize)(this.columnErrorProvider)).EndInit();
            this.splitContainerColumns.Panel1.ResumeLayout(false);
            this.splitContainerColumns.Panel1.PerformLayout();
            this.splitContainerColumns.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainerColumns)).EndInit();
            this.splitContainerColumns.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Designer
    }
}
