/*
 * A WinForms tab view for data-extraction rules. It edits named sets of expressions, each with a
 * name, a value, an action and a first-only flag, and shows the results in a grid. The grid has
 * fixed Url and Title columns plus one column per expression, each column tagged with its
 * Expression. User actions go to DataExtractionFormController, and the controller calls back
 * through IDataExtractionFormView to rebind editors, select items, add or remove columns, show
 * dialogs and enable buttons. ProcessEvents is shared state: while it is false, change handlers do
 * not mark the set dirty. workingExpressions is the BindingList behind the list box, and the
 * empty-state overlays follow its count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// TabFormView supplies the base members that are overridden here: ShouldIBeActivated,
    /// RefreshLocalizedContent and Abort. The two interfaces are the contracts the controller and
    /// the kernel call through.
    /// </summary>
    public class DataExtractionForm : TabFormView, IDataExtractionFormView, ICloseView
    {
        #region Fields
        /// <summary>
        /// Created in the constructor with this view and also handed to the base Controller
        /// property, so both refer to the same instance.
        /// </summary>
        DataExtractionFormController controller;
        /// <summary>
        /// These names are filled once by the static constructor. BindExpressionToUI and
        /// BindExpressionSetToUI use them as the control property and data member names in
        /// DataBindings.Add.
        /// </summary>
        static readonly string textboxTextPropertyName;
        static readonly string comboSelectedItemPropertyName;
        static readonly string checkboxPropertyName;
        static readonly string expressionSetNamePropertyName;
        static readonly string expressionNamePropertyName;
        static readonly string expressionValuePropertyName;
        static readonly string expressionActionPropertyName;
        static readonly string expressionFirstOnlyPropertyName;

        /// <summary>
        /// Property names come from member lambdas instead of string literals, so renaming Text,
        /// SelectedItem, Checked, Name, Value, Action or FirstOnly carries through to the data
        /// bindings below. The null locals only name a member; they are never meant to hold an
        /// object.
        /// </summary>
        static DataExtractionForm()
        {
            TextBox txt = null;
            textboxTextPropertyName = ObjectTrait.ExtractPropertyName<string>(txt, () => txt.Text);
            ComboBox cmb = null;
            comboSelectedItemPropertyName = ObjectTrait.ExtractPropertyName<object>(cmb, () => cmb.SelectedItem);
            CheckBox chk = null;
            checkboxPropertyName = ObjectTrait.ExtractPropertyName<bool>(txt, () => chk.Checked);
            Expression exp = null;
            expressionNamePropertyName = ObjectTrait.ExtractPropertyName<string>(exp, () => exp.Name);
            expressionValuePropertyName = ObjectTrait.ExtractPropertyName<string>(exp, () => exp.Value);
            expressionActionPropertyName = ObjectTrait.ExtractPropertyName<ExpressionAction>(exp, () => exp.Action);
            expressionFirstOnlyPropertyName = ObjectTrait.ExtractPropertyName<bool>(exp, () => exp.FirstOnly);
            ExpressionsSet expressionsSet = null;
            expressionSetNamePropertyName = ObjectTrait.ExtractPropertyName<string>(expressionsSet, () => exp.Name);
        }
        #endregion Fields

        #region Construction
        /// <summary>
        /// The empty-state overlays for the results grid and the expression list. They are created
        /// in the constructor, forced visible or hidden by EnsureEmptyControlVisibility, wrapped in
        /// a LayoutHelper by SetSelectedExpressionsSet, and released in Dispose.
        /// </summary>
        private EmptyControlC2A<DataGridView> emptyGridC2A = null;
        private EmptyControlC2A<ListBox> emptyListBoxC2A = null;

        /// <summary>
        /// InitializeComponent must run first, because every step below uses the designer controls.
        /// The controller is created before the overlays, which take it as an argument.
        /// </summary>
        public DataExtractionForm()
        {
            InitializeComponent();

            this.controller = new DataExtractionFormController(this);
            this.Controller = controller;

            // EmptyControl
            RowAndColumnDataGridViewWrapper gridWrapper = new RowAndColumnDataGridViewWrapper(this.dgResults);
            gridWrapper.ItemsMinNumber = 2;
            emptyGridC2A = new EmptyControlC2A<DataGridView>(gridWrapper, this.controller);
            emptyGridC2A.LabelMessage = BrameVel.WinFormGui.Resources.Strings.EmptyDataExtractionGridLabelMessage;
            emptyGridC2A.LinkMessage = BrameVel.WinFormGui.Resources.Strings.EmptyDataExtractionGridLinkMessage;
            // Both overlays' "add the first item" links end in tsNewButton_Click, so they act like
            // the New button and call controller.NewButton.
            emptyGridC2A.AddTheFirstItem += EmptySessionsGridC2A_AddTheFirstItem;

            // The action combo is filled before any expression is bound, because
            // BindExpressionToUI selects in it by an index cast from ExpressionAction.
            controller.InitExpressionActionComboItems();

            // EmptyControl - lsbExpressions
            lsbExpressions.DataSource = this.workingExpressions;
            // As in the static constructor, the display member name comes from a lambda over a
            // null local, so the list box shows each Expression's Name.
            Expression expr = null;
            lsbExpressions.DisplayMember = ObjectTrait.ExtractPropertyName<string>(expr, () => expr.Name);
            // The list-box overlay watches the BindingList through ListBoxWrapper, while the grid
            // overlay uses RowAndColumnDataGridViewWrapper.
            emptyListBoxC2A = new EmptyControlC2A<ListBox>(new ListBoxWrapper<BindingList<Expression>>(lsbExpressions), this.controller);
            emptyListBoxC2A.LabelMessage = BrameVel.WinFormGui.Resources.Strings.EmptyDataExtractionGridLabelMessage;
            emptyListBoxC2A.LinkMessage = BrameVel.WinFormGui.Resources.Strings.EmptyDataExtractionGridLinkMessage;
            emptyListBoxC2A.AddTheFirstItem += EmptyListBoxExpressionsC2A_AddTheFirstItem;

            // With auto-generation off, the grid has only the two designer columns and the ones
            // added through AddColumn, whatever properties the bound rows have.
            dgResults.AutoGenerateColumns = false;

            // columns
            dgResults.MandatoryColumns = new List<object> { colUrl, colTitle };

            // Set the names
            colUrl.Name = "Url";
            // Both fixed columns lose their designer names colUrl and colTitle. Name lookups in
            // GetExpressions and in the ___Snippets check then see Url and Title, the same names
            // the Tag expressions carry.
            colTitle.Name = "Title";
            // Set the Tag
            colUrl.Tag = new Expression()
            {
                Name = colUrl.Name,
            };
            // The fixed columns carry Expression tags too, so GetExpressions can return an
            // expression for Url or Title. AlignUIData's reference match also works on every
            // column.
            colTitle.Tag = new Expression()
            {
                Name = colTitle.Name
            };


            // grid config
            this.dgResults.MultiSelect = true;
            // The retriever is specific to DataGridViewSnippetsRow, the row type that SortableBind
            // supplies to the grid.
            this.dgResults.PropertyInfoRetriever = new DataGridViewSnippetsRowPropertyInfoRetriever();

            // initial UI
            this.toolStrip.Enabled = false;
            // The editors, the grid and the per-expression toolbar start disabled.
            // BindExpressionSetToUI and EnableDisableMainButtons turn them on once a set is
            // selected.
            this.pnlControls.Enabled = false;
            this.dgResults.Enabled = false;

            cmbExtractWhat.SelectedIndexChanged += cmbExtractWhat_SelectedIndexChanged;
        }

        private void EmptySessionsGridC2A_AddTheFirstItem(object sender, EventArgs e)
        {
            this.tsNewButton_Click(sender, e);
        }

        private void EmptyListBoxExpressionsC2A_AddTheFirstItem(object sender, EventArgs e)
        {
            tsNewButton_Click(sender, e);
        }

        /// <summary>
        /// After the base refresh, the overlay texts are reassigned from Strings, because they are
        /// set in code and not through the designer resources.
        /// </summary>
        public override void RefreshLocalizedContent()
        {
            base.RefreshLocalizedContent();
            this.emptyGridC2A.LabelMessage = BrameVel.WinFormGui.Resources.Strings.EmptyDataExtractionGridLabelMessage;
            this.emptyGridC2A.LinkMessage = BrameVel.WinFormGui.Resources.Strings.EmptyDataExtractionGridLinkMessage;
            this.emptyListBoxC2A.LabelMessage = BrameVel.WinFormGui.Resources.Strings.EmptyDataExtractionGridLabelMessage;
            this.emptyListBoxC2A.LinkMessage = BrameVel.WinFormGui.Resources.Strings.EmptyDataExtractionGridLinkMessage;
        }
        #endregion Construction

        #region IDataExtractionFormView implementation
        /// <summary>
        /// Whether this tab takes the parameter is decided entirely by the controller.
        /// </summary>
        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }

        ///<inheritdoc />.
        public void SetGwtPreferredSiteProperty(string baseUri)
        {
            dgResults.GwtPreferredSiteProperty = baseUri;
        }

        /// <summary>
        /// The returned list changes identity whenever CreateWorkingExpressions or
        /// SetExpressionsDataSource runs, so a caller that keeps it can end up holding a list the
        /// form no longer uses.
        /// </summary>
        public ICollection WorkingExpressions
        {
            get
            {
                return workingExpressions;
            }
        }

        /// <summary>
        /// The setter casts, so any IList that is not a BindingList&lt;ExpressionsSet&gt; throws
        /// InvalidCastException, while null is stored as is. ShowExpressionPicker hands this list
        /// to the picker.
        /// </summary>
        public IList ExpressionSets
        {
            get
            {
                return expressionSets;
            }
            set
            {
                expressionSets = (BindingList<ExpressionsSet>)value;
            }
        }

        public void ExtractWhatAdd(string item)
        {
            cmbExtractWhat.Items.Add(item);
        }

        public int ExtractWhatCount
        {
            get
            {
                return cmbExtractWhat.Items.Count;
            }
        }

        /// <summary>
        /// Write-only. Setting it raises cmbExtractWhat_SelectedIndexChanged, which acts only while
        /// ProcessEvents is true and an expression is selected.
        /// </summary>
        public int ExtractWhatSelectedIndex
        {
            set
            {
                cmbExtractWhat.SelectedIndex = value;
            }
        }

        /// <summary>
        /// The gate read by every change handler below. Code that changes controls programmatically
        /// sets it to false first, so those changes do not mark the set dirty.
        /// </summary>
        public bool ProcessEvents { get; set; }

        public bool NewButtonEnabled
        {
            set
            {
                tsNewButton.Enabled = value;
            }
        }

        public bool DeleteButtonEnabled
        {
            set
            {
                tsDeleteButton.Enabled = value;
            }
        }

        /// <summary>
        /// Counts the list box items rather than workingExpressions. The two agree while the list
        /// box is bound to that list.
        /// </summary>
        public int ExpressionsCount
        {
            get
            {
                return lsbExpressions.Items.Count;
            }
        }

        /// <summary>
        /// ElementAt on the BindingList uses its indexer, so an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Expression GetExpression(int index)
        {
            return this.workingExpressions.ElementAt(index);
        }
        #endregion IDataExtractionFormView implementation

        #region Event Handlers
        /// <summary>
        /// Application stops at the first expression for which ApplyExpression reports an error.
        /// ApplyExpression2 runs only when every expression passed.
        /// </summary>
        private void btnApplyExpression_Click(object sender, EventArgs e)
        {
            // b holds the controller's answer for the current expression, where true means an
            // error was reported for it.
            bool b = false;
            foreach (Expression exp in this.workingExpressions)
            {
                b = this.controller.ApplyExpression(exp);
                if (b)
                {
                    // error found
                    return;
                }
            }

            this.controller.ApplyExpression2();
        }

        /// <summary>
        /// Return a collection of expressions associated with a given expression.
        /// </summary>
        public IEnumerable<Expression> GetExpressions(Expression expression)
        {
            // Columns are copied into a list so LINQ can query them. The query is lazy and runs
            // over this copy when it is enumerated. Matching ignores case, so an expression named
            // "url" or "title" matches the fixed columns through the Expression tags set in the
            // constructor.
            DataGridViewColumn[] cols = new DataGridViewColumn[this.dgResults.Columns.Count];

            this.dgResults.Columns.CopyTo(cols, 0);
            List<DataGridViewColumn> cols2 = new List<DataGridViewColumn>(cols);

            IEnumerable<Expression> results =
                from c in cols2
                where string.Compare(c.Name, expression.Name, StringComparison.InvariantCultureIgnoreCase) == 0
                select c.Tag as Expression;

            return results;
        }

        public void SetTxtExpressionNameErrorProvider(string message)
        {
            // A negative padding of 20 pixels draws the error icon over the right edge of the text
            // box instead of beside it. Focus then moves the caret to the field that needs
            // attention.
            this.columnErrorProvider.SetIconPadding(this.txtExpressionName, -20);
            this.columnErrorProvider.SetError(this.txtExpressionName, message);
            this.txtExpressionName.Focus();
        }

        public void SetTxtExpressionValueErrorProvider(string message)
        {
            // Value errors use their own provider, so txtExpressionValue_TextChanged can clear
            // them without touching name errors.
            this.xPathErrorProvider.SetIconPadding(this.txtExpressionValue, -20);
            xPathErrorProvider.SetError(this.txtExpressionValue, message);
            this.txtExpressionValue.Focus();
        }

        public void SetTxtSetNameErrorProvider(string message)
        {
            // The set name shares columnErrorProvider with the expression name, so clearing it in
            // either name handler removes both icons.
            this.columnErrorProvider.SetIconPadding(this.txtSetName, -20);
            this.columnErrorProvider.SetError(this.txtSetName, message);
            this.txtSetName.Focus();
        }

        private void txtSetName_TextChanged(object sender, EventArgs e)
        {
            // Error icons are cleared even when events are suppressed, so stale messages also go
            // away on programmatic text changes.
            this.columnErrorProvider.Clear();
            this.xPathErrorProvider.Clear();

            if (!this.ProcessEvents)
            {
                return;
            }

            controller.SetDirty(true);
        }

        private void txtExpressionValue_TextChanged(object sender, EventArgs e)
        {
            // Editing the value clears only value errors. Name errors stay until the name or the
            // set name changes.
            this.xPathErrorProvider.Clear();

            if (!ProcessEvents)
            {
                return;
            }
            controller.SetDirty(true);
        }

        private void txtExpressionName_TextChanged(object sender, EventArgs e)
        {
            // Editing the expression name clears only columnErrorProvider and leaves any value
            // error shown.
            this.columnErrorProvider.Clear();
            if (!ProcessEvents)
            {
                return;
            }
            controller.SetDirty(true);
        }

        private void cmbExtractWhat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ProcessEvents)
            {
                return;
            }

            // With no expression selected there is no Action to write, and the set is not marked
            // dirty.
            if (controller.SelectedExpression == null)
            {
                return;
            }

            controller.SetDirty(true);
            // The item text is parsed back into ExpressionAction, so every combo entry must match
            // an enum member name exactly, or Enum.Parse throws.
            controller.SelectedExpression.Action = (ExpressionAction)Enum.Parse(typeof(ExpressionAction), this.cmbExtractWhat.SelectedItem.ToString());
        }

        private void chkFirstOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (!ProcessEvents)
            {
                return;
            }
            // The checkbox value reaches Expression.FirstOnly through its data binding, so this
            // handler only marks the set dirty.
            controller.SetDirty(true);
        }

        private void btnDeleteExpression_Click(object sender, System.EventArgs e)
        {
            // The controller decides which expression goes. It calls back into
            // DeleteExpression(Expression) below to update the grid and the list.
            controller.DeleteExpression();
        }

        public void ClearXPathErrorProvider()
        {
            xPathErrorProvider.Clear();
        }

        public void DeleteExpression(Expression expression)
        {
            // The index is captured before removal. When the deleted expression is the last one
            // (compared by name, ignoring case), nothing is reselected at that index, since the
            // index would point past the end. Otherwise the next expression slides into the same
            // index and becomes selected.
            bool selectFirst = (string.Compare(workingExpressions.Last().Name, expression.Name, StringComparison.InvariantCultureIgnoreCase) == 0);
            int sel = lsbExpressions.SelectedIndex;
            // The grid column is removed by its expression before the list entry, while the
            // expression is still in workingExpressions.
            this.dgResults.Columns.RemoveColumn(expression);
            workingExpressions.Remove(expression);
            if (!selectFirst)
            {
                controller.SetSelectedExpression(workingExpressions[sel], true);
            }
            // An emptied list clears the selection, which unbinds and disables the editors through
            // BindExpressionToUI.
            if (workingExpressions == null || workingExpressions.Count == 0)
            {
                controller.SetSelectedExpression(null, true);
            }
        }

        public void ShowMessageBoxError(string message, string title)
        {
            // Every message box goes through TheApp.Instance.ShowMessageBox as a lambda, with this
            // form as the owner window.
            TheApp.Instance.ShowMessageBox(
                () => MessageBox.Show(
                        this,
                        message,
                        title,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error));
        }

        public void ShowMessageBoxWarning(string message, string title)
        {
            TheApp.Instance.ShowMessageBox(
                () => MessageBox.Show(
                        this,
                        message,
                        title,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning));
        }

        public bool ShowShowMessageBoxConfirm(string message, string title)
        {
            DialogResult dialogResult = DialogResult.None;
            // dialogResult is set inside the lambda and read after the call. If the lambda never
            // runs, it stays None and the answer is No. The default button is No.
            TheApp.Instance.ShowMessageBox(
                () => dialogResult = MessageBox.Show(
                        this,
                        message,
                        title,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2));
            return dialogResult == DialogResult.Yes;
        }
        public bool? ShowShowMessageBoxYesNoCancel(string message, string title)
        {
            DialogResult dialogResult = DialogResult.None;
            // Unlike the Yes/No confirm, this prompt makes Yes the default button.
            TheApp.Instance.ShowMessageBox(
                () => dialogResult = MessageBox.Show(
                        this,
                        message,
                        title,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1));
            // Cancel, or a box that was never shown, maps to null.
            switch (dialogResult)
            {
                case DialogResult.No:
                    return false;
                case DialogResult.Yes:
                    return true;
                default:
                    return null;
            }
        }
        public void EnableControlsPrepareData(bool enable)
        {
            // The three toggles run as one callback passed to SynchronizationContext.SafeSend with
            // a null state. They switch mainToolStrip, while EnableDisableMainButtons switches the
            // separate expression toolStrip.
            SynchronizationContext.SafeSend(
                obj =>
                {
                    this.mainToolStrip.Enabled = enable;
                    this.pnlControls.Enabled = enable;
                    this.dgResults.Enabled = enable;
                },
                null);
        }

        public override void Abort()
        {
            // The controller is stopped before the base class aborts the tab.
            controller.Abort();
            base.Abort();
        }
        #endregion Event Handlers

        /// <summary>
        /// Should return the caption of a form.
        /// </summary>
        public string FormText
        {
            get
            {
                // The caption is the form's own Text, so reading and writing FormText is the same
                // as using Text.
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        #region IDataGridViewExSortable implementation
        public void SortableBind(System.Collections.ObjectModel.Collection<DataGridViewSnippetsRow> list, ExportContext context)
        {
            // The rows and the export context go straight to DataGridViewEx, which owns sorting
            // and binding.
            dgResults.SortableBind(list, context);
        }
        #endregion IDataGridViewExSortable implementation
        #region Controller actions (do not fire no events...)


        /// <summary>
        /// DataBind
        /// </summary>
        /// <param name="expression"></param>
        public void BindExpressionToUI(Expression expression)
        {
            // All old bindings are dropped first. The previous expression then stops getting
            // edits, and DataBindings.Add does not throw for a property that is already bound.
            this.txtExpressionName.DataBindings.Clear();
            this.txtExpressionValue.DataBindings.Clear();
            this.cmbExtractWhat.DataBindings.Clear();
            this.chkFirstOnly.DataBindings.Clear();

            // One flag drives both the enabled state of the four editors and whether any binding
            // is made.
            bool currentExpressionNotNull = (expression != null);
            txtExpressionName.Enabled = currentExpressionNotNull;
            cmbExtractWhat.Enabled = currentExpressionNotNull;
            txtExpressionValue.Enabled = currentExpressionNotNull;
            chkFirstOnly.Enabled = currentExpressionNotNull;
            if (currentExpressionNotNull)
            {
                this.txtExpressionName.DataBindings.Add(textboxTextPropertyName, expression, expressionNamePropertyName, false, DataSourceUpdateMode.OnPropertyChanged);

                // Events are switched off while SelectedIndex is set, so
                // cmbExtractWhat_SelectedIndexChanged neither marks the set dirty nor writes
                // Action back. The previous value is restored rather than forced to true, because
                // callers such as lsbExpressions_SelectedIndexChanged already have events off. The
                // cast needs the combo items to follow the ExpressionAction order.
                bool processEventStatus = ProcessEvents;
                ProcessEvents = false;
                cmbExtractWhat.SelectedIndex = (int)expression.Action;
                ProcessEvents = processEventStatus;

                // OnPropertyChanged writes each keystroke into the expression at once, unlike the
                // set name, which waits for validation.
                this.txtExpressionValue.DataBindings.Add(textboxTextPropertyName, expression, expressionValuePropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
                this.chkFirstOnly.DataBindings.Add(checkboxPropertyName, expression, expressionFirstOnlyPropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
            }
            else
            {
                // While unbound, setting Text raises TextChanged, which clears the error icons.
                // Callers that have ProcessEvents off keep these resets from marking the set
                // dirty.
                this.txtExpressionName.Text = string.Empty;
                this.txtExpressionValue.Text = string.Empty;
                // With no expression selected, the editors show defaults: the first action and
                // FirstOnly checked, matching the designer state.
                this.cmbExtractWhat.SelectedIndex = 0;
                this.chkFirstOnly.Checked = true;
            }
        }

        /// <summary>
        /// Align UI data.
        /// </summary>
        /// <param name="expression"></param>
        public void AlignUIData(Expression expression)
        {
            // Old value errors are cleared because they belonged to the expression before the
            // rename.
            xPathErrorProvider.Clear();

            controller.EnableDisableControls(false);

            // Setting DisplayMember to empty and back makes the list box re-read every item, so a
            // renamed expression shows its new name.
            this.lsbExpressions.DisplayMember = string.Empty;

            Expression expr = null;
            this.lsbExpressions.DisplayMember = ObjectTrait.ExtractPropertyName<string>(expr, () => expr.Name);

            DataGridViewColumn col = null;
            // The column is found by its Tag reference and not by name, because the expression
            // name has just changed and no longer matches the column Name.
            foreach (DataGridViewColumn c in this.dgResults.Columns)
            {
                if (object.ReferenceEquals(c.Tag, expression))
                {
                    col = c;
                    break;
                }
            }
            if (col != null)
            {
                // Name and DataPropertyName follow the expression name, so later lookups by name
                // (GetExpressions, the snippet dictionary) still find this column.
                col.HeaderText = expression.Name;
                // The header text follows the new name too, so the user sees the renamed column.
                col.Name = expression.Name;
                col.DataPropertyName = expression.Name;
            }
        }
        #endregion IDataExtractionController implementation

        private void tsNewButton_Click(object sender, EventArgs e)
        {
            // New expressions are created by the controller. It adds them back through
            // AddExpression and AddColumn.
            controller.NewButton();
        }

        private void expression_NameChanged(object sender, EventArgs e)
        {
            // Any sender that is not an Expression is ignored, so the handler can be attached to
            // other sources without harm.
            Expression expression = sender as Expression;
            if (expression != null)
            {
                AlignUIData(expression);
            }
        }

        /// <summary>
        /// Matching is by name, ignoring case, not by reference. A null argument leaves the current
        /// selection unchanged.
        /// </summary>
        public void SelectExpression(Expression expression)
        {
            if (expression != null)
            {
                bool found = false;
                foreach (var item in lsbExpressions.Items)
                {
                    if (string.Compare(((Expression)item).Name, expression.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        // SelectedItem is written only when it differs, which avoids raising
                        // lsbExpressions_SelectedIndexChanged and rebinding the editors for no
                        // change.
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
                    // With no name match the list has nothing selected, which in turn binds a null
                    // expression and disables the editors.
                    lsbExpressions.SelectedIndex = -1;
                }
            }
        }

        private void lsbExpressions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Selection changes rebind the editors. With events off, the resulting text and combo
            // changes do not mark the set dirty.
            bool previous=ProcessEvents;
            ProcessEvents = false;
            controller.SetSelectedExpression(lsbExpressions.SelectedItem as Expression, true);
            ProcessEvents = previous;
        }

        #region IDataGridViewEx implementation
        private void dgResults_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks report an index of -1 and get no menu.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                SetCellContextMenu(e, dgResults, this.contextMenuStrip);
            }
        }
        #endregion IDataGridViewEx implementation

        #region Context Menu Stuff
        /// <summary>
        /// Menu items are filtered for the clicked cell before the menu opens at the pointer.
        /// </summary>
        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // A right click moves the current cell first, so OnShowInSomewhere later reads
            // SelectedCells[0] as the clicked cell.
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            DataGridViewColumn column = grid.Columns[e.ColumnIndex];
            // Unbound columns and rows without a DataGridViewSnippetsRow get no menu.
            if (!column.IsDataBound)
            {
                return;
            }

            DataGridViewSnippetsRow item = grid.Rows[e.RowIndex].DataBoundItem as DataGridViewSnippetsRow;
            if (item == null)
            {
                return;
            }


            List<ToolStripItem> visibleItems = ChoseMenuItemsForPage(item, e.ColumnIndex);
            // Only the items chosen by ChoseMenuItemsForPage are passed as visible. An empty list
            // still reaches this call, and the menu is then shown with them.
            SiteTree.SetMenuItemsVisibility(contextMenu, visibleItems);

            // show contextMenu
            Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            // e.X and e.Y are relative to the clicked cell, so adding the cell's display rectangle
            // origin puts the menu at the mouse point within the grid.
            contextMenu.Show(grid, new Point(r.Left + e.X, r.Top + e.Y));
        }

        private List<ToolStripItem> ChoseMenuItemsForPage(DataGridViewSnippetsRow item, int columnIndex)
        {
            List<ToolStripItem> visibleItems = new List<ToolStripItem>();
            // Browse is offered only on the Url column.
            if (columnIndex == this.colUrl.Index)
            {
                visibleItems.Add(this.miBrowseUrl);
            }

            // Show in Code and Show in DOM apply only to rule columns, and only when the row's
            // ___Snippets dictionary has an entry keyed by that column's name.
            if (columnIndex != this.colUrl.Index && columnIndex != this.colTitle.Index)
            {
                string currentColumnName = this.dgResults.Columns[columnIndex].Name;
                string ppName = "___Snippets";
                // The snippet dictionary is read from the row under the fixed property name
                // ___Snippets through the controller's GetProperty, and keyed by column name.
                Dictionary<string, SnippetDescriptor> dict = (Dictionary<string, SnippetDescriptor>)DataExtractionFormController.GetProperty(item, ppName);
                if (dict.ContainsKey(currentColumnName))
                {
                    visibleItems.Add(this.miShowInCode);
                    visibleItems.Add(this.miShowInDOM);
                }
            }
            return visibleItems;
        }

        private void miBrowseUrl_Click(object sender, EventArgs e)
        {
            // The form's window handle goes to the controller, which opens the row's URL.
            controller.BrowseUrl(this.Handle);
        }

        private void miShowInCode_Click(object sender, EventArgs e)
        {
            this.OnShowInSomewhere(this.controller.OnShowInCode);
        }

        private void miShowInDOM_Click(object sender, EventArgs e)
        {
            this.OnShowInSomewhere(this.controller.OnShowInDom);
        }


        /// <summary>
        /// The same cell lookup serves Show in Code and Show in DOM. Only the controller delegate
        /// passed in differs.
        /// </summary>
        private void OnShowInSomewhere(DataExtractionFormController.OnShowInDelegate onShowInDelegate)
        {
            DataGridViewSelectedCellCollection cells = this.dgResults.SelectedCells;
            if (cells != null && cells.Count > 0)
            {
                DataGridViewCell cell = cells[0];
                DataGridViewSnippetsRow item = this.dgResults.Rows[cell.RowIndex].DataBoundItem as DataGridViewSnippetsRow;
                if (item == null)
                {
                    return;
                }
                // The column name, which AlignUIData keeps equal to the expression name, is what
                // the controller uses to find the snippet.
                string columnName = this.dgResults.Columns[cell.ColumnIndex].Name;
                this.controller.OnShowInSomewhere(onShowInDelegate, item, columnName);
            }
        }

        public DataGridViewSnippetsRow GetSelectedItem()
        {
            // The current row's bound item, or whatever GridToolsHelper returns when there is
            // none.
            DataGridViewSnippetsRow item = GridToolsHelper.GetCurrentRowItem<DataGridViewSnippetsRow>(this.dgResults);
            return item;
        }
        #endregion Context Menu Stuff

        private void dgResults_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Every cell move is reported to the controller, including moves made by the
            // right-click in SetCellContextMenu.
            this.controller.CellEnter();
        }

        private void tsNewColumnsSet_Click(object sender, EventArgs e)
        {
            controller.NewColumnsSet();
        }

        private void tsmiNewFromExisting_Click(object sender, EventArgs e)
        {
            controller.NewFromExisting();
        }

        /// <summary>
        /// On anything but OK this returns false, with the outputs left as null and -1.
        /// </summary>
        public bool ShowExpressionPicker(out ExpressionsSet selectedExpressionSet, out int selectedExpressionSetIndex)
        {
            selectedExpressionSet = null;
            selectedExpressionSetIndex = -1;
            using (ExpressionPicker expressionPicker = new ExpressionPicker())
            {
                expressionPicker.SetExpressions(expressionSets);
                // Optionally select the previously selected expression
                if (this.controller.selectedExpressionSet != null)
                {
                    expressionPicker.SetSelectedExpression(this.controller.selectedExpressionSet);
                }
                // The picker is modal and owned by this form. It is disposed when the using block
                // ends, after its selection has been read.
                DialogResult dialogResult = expressionPicker.ShowDialog(this);
                if (dialogResult != DialogResult.OK)
                {
                    return false;
                }
                // Both the set and its index are read while the picker is still alive.
                selectedExpressionSet = expressionPicker.GetSelectedExpressionSet();
                selectedExpressionSetIndex = expressionPicker.GetSelectedExpressionSetIndex();
            }
            return true;
        }

        public void CreateWorkingExpressions()
        {
            // Only the field is replaced. The list box stays bound to the old list until
            // SetExpressionsDataSource rebinds it.
            this.workingExpressions = new BindingList<Expression>();
        }

        public void AddExpression(Expression expression, bool notUsed = false)
        {
            // BindingList.Add raises ListChanged, so a list box bound to this list shows the new
            // entry at once.
            workingExpressions.Add(expression);
        }

        /// <summary>
        /// This initial list is the one the constructor binds to lsbExpressions.
        /// </summary>
        private BindingList<Expression> workingExpressions = new BindingList<Expression>();
        /// <summary>
        /// Null until the controller assigns ExpressionSets.
        /// </summary>
        private BindingList<ExpressionsSet> expressionSets;
        private void tsLoadColumnsSet_Click(object sender, EventArgs e)
        {
            controller.LoadColumnsSet();
            // Loading replaces the expression list, so the overlays are forced to match the new
            // count.
            EnsureEmptyControlVisibility();
        }

        private void EnsureEmptyControlVisibility()
        {
            // Both empty-state overlays follow the rule count, so they are forced after Load and
            // Discard have replaced the list.
            bool b = this.workingExpressions.Count == 0;
            // Both overlays get the same flag, so the grid and the list box show or hide their
            // empty messages together.
            this.emptyGridC2A.ForceVisibility(b);
            this.emptyListBoxC2A.ForceVisibility(b);
        }

        private void tsSaveColumnsSet_Click(object sender, EventArgs e)
        {
            // Saving leaves the list in place, so the overlays are not refreshed here.
            controller.SaveColumnsSet();
        }

        /// <summary>
        /// This method will call Form.Validate() in order to trigger possible Validating events.
        /// </summary>
        public void ValidateForm()
        {
            // Validate raises Validating on the focused control and pushes OnValidation bindings,
            // such as the set name, into their data sources.
            this.Validate();
        }

        private void tsDiscardColumnsSet_Click(object sender, EventArgs e)
        {
            // Discarding can give back a list of a different size, so the overlays are forced
            // after it.
            controller.DiscardColumnsSet();
            EnsureEmptyControlVisibility();
        }

        private void tsDeleteColumnsSet_Click(object sender, EventArgs e)
        {
            // Deletion is left entirely to the controller.
            controller.DeleteColumnsSet();
        }

        public void SetSelectedExpressionsSet(ExpressionsSet expressionsSet, int expressionsSetIndex = -1)
        {
            // The selection change runs inside a LayoutHelper over both empty-state overlays.
            using (LayoutHelper layout = new LayoutHelper(new ILayoutManager[] { this.emptyGridC2A, this.emptyListBoxC2A }))
            {
                // The index defaults to -1 when the caller does not know the set's position. The
                // LayoutHelper is disposed when the using block ends, after the controller has
                // switched sets.
                this.controller.SetSelectedExpressionsSetInt(expressionsSet, expressionsSetIndex);
            }
        }

        public ICollection CreateExpressionList(IList<Expression> expressionsSet)
        {
            // A null set gives an empty, still bindable list.
            if (expressionsSet == null)
            {
                return new BindingList<Expression>();
            }

            // BindingList<T>(IList<T>) wraps the given list instead of copying it, so adds and
            // removes through the form change the caller's list as well.
            return new BindingList<Expression>(expressionsSet);
        }

        public void SetExpressionsDataSource(ICollection source)
        {
            // A source that is not a BindingList<Expression> leaves workingExpressions null.
            this.workingExpressions = source as BindingList<Expression>;
            // The list box is bound to the source even when the cast above gives null.
            lsbExpressions.DataSource = source;
        }

        public void AddColumn(string exprName, Expression expr)
        {
            // DataGridViewEx creates the column with this name and the expression as its tag,
            // which GetExpressions and AlignUIData rely on.
            this.dgResults.AddColumn(exprName, expr);
        }

        public void RemoveColumn(Expression expression)
        {
            // The column is found by its expression, the same way DeleteExpression removes one.
            this.dgResults.Columns.RemoveColumn(expression);
        }

        public void BindExpressionSetToUI(ExpressionsSet expressionsSet)
        {
            // Events are off while the name binding pushes its initial text, so loading a set does
            // not mark it dirty. They are always set back to true, not to the prior value.
            // OnValidation writes the name back only when the form validates (see ValidateForm).
            ProcessEvents = false;

            // The old binding is cleared first, so a previous set no longer gets the name, and
            // adding a new Text binding does not throw.
            txtSetName.DataBindings.Clear();

            if (expressionsSet != null)
            {
                txtSetName.Enabled = true;
                txtSetName.DataBindings.Add(textboxTextPropertyName, expressionsSet, expressionSetNamePropertyName, false, DataSourceUpdateMode.OnValidation);
                // A bound set makes the editors and the grid usable. The else branch disables them
                // again.
                this.pnlControls.Enabled = true;
                this.dgResults.Enabled = true;
            }
            else
            {
                // The name box is emptied while events are off, so this reset is not counted as an
                // edit.
                txtSetName.Text = string.Empty;
                txtSetName.Enabled = false;
                this.pnlControls.Enabled = false;
                this.dgResults.Enabled = false;
            }

            ProcessEvents = true;
        }

        public void EnableDisableMainButtons()
        {
            // selectedExpressionSet decides the whole layout. Without a set, only New and possibly
            // Load stay available.
            if (controller.selectedExpressionSet != null)
            {
                this.toolStrip.Enabled = true;
                this.pnlControls.Enabled = true;
                this.dgResults.Enabled = true;

                // While the set is dirty, only Save and Discard are offered. New and Load need a
                // clean set, so unsaved edits cannot be silently replaced.
                this.tsDiscardColumnsSet.Enabled = controller.isDirty;
                this.tsNewDropDownButton.Enabled = !controller.isDirty;
                this.tsLoadColumnsSet.Enabled = !controller.isDirty && controller.editionMediator.CanLoadExpressions;
                // Delete ignores the dirty state and depends only on the edition mediator.
                this.tsDeleteColumnsSet.Enabled = controller.editionMediator.CanDeleteExpressions;
                this.tsSaveColumnsSet.Enabled = controller.isDirty && controller.editionMediator.CanSaveExpressions;

                // Apply follows the set: it is on with a set and off without one.
                EnableDisableApplyButton(true);
            }
            else
            {
                this.toolStrip.Enabled = false;
                this.pnlControls.Enabled = false;
                this.dgResults.Enabled = false;

                // With no set, Discard, Delete and Save are always off, while New is always on.
                this.tsDiscardColumnsSet.Enabled = false;
                this.tsNewDropDownButton.Enabled = true;
                this.tsLoadColumnsSet.Enabled = controller.editionMediator.CanLoadExpressions;
                this.tsDeleteColumnsSet.Enabled = false;
                this.tsSaveColumnsSet.Enabled = false;

                EnableDisableApplyButton(false);
            }
        }

        public void EnableDisableApplyButton(bool enabled)
        {
            // The Apply button shows the theme action color when enabled and the plain control
            // color when disabled.
            Color color = (enabled ? ThemeManager.CurrentTheme.ActionButton2 : SystemColors.Control);
            // Color and enabled state go through SafeGui with the owning tool strip, not through
            // the item directly.
            SafeGui.SetToolStripItemBackColor(this.mainToolStrip, this.tsApplyExpression, color);
            SafeGui.SetToolStripItemEnabled(this.mainToolStrip, this.tsApplyExpression, enabled);
        }

        public void ClearResults()
        {
            // Clears the grid rows only. The columns and the expression list stay as they are.
            dgResults.Rows.Clear();
        }

        #region IGetDataGridViewExController implementation
        public DataGridViewExController GetDataGridViewExController()
        {
            // The grid's own controller, exposed for code that drives the grid generically.
            return this.dgResults.Controller;
        }
        #endregion IGetDataGridViewExController implementation

        #region ICloseView implementation
        public void CloseForm()
        {
        }

        /// <remarks>
        /// Called by KernelController during version change.
        /// </remarks>
        public void DisposeForm()
        {
        }

        public bool IsFormDisposed
        {
            get
            {
                // Reports the WinForms IsDisposed flag of this form.
                return this.IsDisposed;
            }
        }

        public bool IsSomethingDisposed()
        {
            return false;
        }
        #endregion ICloseView implementation
        #region Dispose
        /// <summary>
        /// The overlay handlers are detached before each overlay is disposed, and the fields are
        /// nulled, so a second Dispose call skips them. Disposing components releases the two error
        /// providers and the context menu, which were created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (this.emptyGridC2A != null)
                {
                    this.emptyGridC2A.AddTheFirstItem -= EmptySessionsGridC2A_AddTheFirstItem;
                    this.emptyGridC2A.Dispose();
                    this.emptyGridC2A = null;
                }

                if (this.emptyListBoxC2A != null)
                {
                    this.emptyListBoxC2A.AddTheFirstItem -= EmptyListBoxExpressionsC2A_AddTheFirstItem;
                    this.emptyListBoxC2A.Dispose();
                    this.emptyListBoxC2A = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Designer
        /// <summary>
        /// The container that owns the two ErrorProviders and the context menu. Dispose releases
        /// it.
        /// </summary>
        private IContainer components;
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
        /// Builds every control and wires its events. Layout stays suspended until all properties
        /// are set. ApplyResources fills localized text and positions from the form's resources.
        /// Url and Title are the data property names of the two fixed columns, and SetChildIndex
        /// fixes the docking order of the top-level controls.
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
            ((ISupportInitialize)this.dgResults).BeginInit();
            ((ISupportInitialize)this.xPathErrorProvider).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((ISupportInitialize)this.columnErrorProvider).BeginInit();
            ((ISupportInitialize)this.splitContainerColumns).BeginInit();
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
            this.splitContainerColumns.Panel1.Controls.Add(this.toolStrip);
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
            ((ISupportInitialize)this.dgResults).EndInit();
            ((ISupportInitialize)this.xPathErrorProvider).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((ISupportInitialize)this.columnErrorProvider).EndInit();
            this.splitContainerColumns.Panel1.ResumeLayout(false);
            this.splitContainerColumns.Panel1.PerformLayout();
            this.splitContainerColumns.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainerColumns).EndInit();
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
