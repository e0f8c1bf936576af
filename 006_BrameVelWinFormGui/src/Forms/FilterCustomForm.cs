/*
 * Edits a shared list of custom filters in a docked tab: it creates, clones, loads, saves,
 * discards, deletes and applies them. The selected filter is bound to the name box and the And/Or
 * radio buttons. The bindings write back only on validation, and the expression rows go to a
 * CustomFiltersEditor. Every user edit goes through SetDirty, which updates the toolbar buttons
 * and marks the tab title. The processEvents flag is cleared during each programmatic rebind, so
 * change events raised by binding do not count as user edits. The pair (selectedCustomFilter,
 * selectedCustomFilterIndex) tells saving whether to replace an existing entry or append a new
 * one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using log4net;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Controls;
using System.Linq.Expressions;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.Spider.Persistence;
using BrameVel.WinFormGui.GuiInterfaces;
using WeifenLuo.WinFormsUI.Docking;

namespace BrameVel.WinFormGui.Forms
{
	/// <summary>
	/// Tab form to edit, load, save, delete and apply custom filters
	/// </summary>
    public class FilterCustomForm : TabForm, IRunnable
	{
        #region nested classes
        /// <summary>
        /// Suggests the first unused numbered name for a new filter, so clones and new filters
        /// never start with a duplicate name.
        /// </summary>
        class CustomFilterNameChooser
        {
            /// <summary>
            /// Counts up from 1 and returns the first tag-plus-number name that no filter in the
            /// app-wide collection has. For example, with filters "Tag 1" and "Tag 2" it returns
            /// "Tag 3". If only "Tag 2" exists, it returns "Tag 1", because gaps are filled first.
            /// </summary>
            public string CalculateANewName()
            {
                //Calculate a suggested name
                CustomFilterCollection customFilters = TheApp.Instance.CustomFilters;
                int total = 0;
                string candidate = null;
                bool nameAlreadyTaken = true;
                    
                do
                {
                    candidate = Strings.CustomFilterTag + " " + ++total;
                    // The match is case-sensitive under invariant culture, so a filter named with
                    // different casing does not block a candidate.
                    IEnumerable<CustomFilter> customFilesWithNameAlreadyTaken = from cf in customFilters 
                                                                                where string.Compare(cf.Name, candidate, StringComparison.InvariantCulture) == 0
                                                                                select cf;
                        
                    nameAlreadyTaken = customFilesWithNameAlreadyTaken.Count() > 0;
                }
                while (nameAlreadyTaken);
                return candidate;
            }
        }
        #endregion nested classes

		#region static fields
        /// <summary>
        /// These binding property names are computed once, in the static constructor, from lambda
        /// expressions rather than string literals, so they are checked at compile time.
        /// </summary>
        private static readonly string textboxTextPropertyName;
        private static readonly string radiobuttonCheckedPropertyName;
        private static readonly string customFilterNamePropertyName;
        private static readonly string customFilterDescriptionPropertyName;
        private static readonly string customFilterIsAndPropertyName;
        private static readonly string customFilterIsOrPropertyName;

		#endregion static fields

		#region instance fields

        private const string dirtyTag = "* ";
        /// <summary>
        /// True while the selected filter has edits that are not saved; SetDirty is the only method
        /// that changes it.
        /// </summary>
        private bool isDirty;
        /// <summary>
        /// Guards the change handlers. It stays false until OnLoad and is switched off while
        /// controls are changed from code, so those changes do not set the dirty flag.
        /// </summary>
        private bool processEvents;
        private BindingList<CustomFilter> customFilters;
        private CustomFilter selectedCustomFilter;
        /// <summary>
        /// The value -1 means the selected filter is not yet in the collection (a new or cloned
        /// filter), so saving it appends rather than replaces.
        /// </summary>
        private int selectedCustomFilterIndex = -1;
        /// <summary>
        /// Supplies the load, save and delete permissions that EnableDisableButtons reads; it must
        /// be set before that method first runs.
        /// </summary>
        private IEditionMediator editionMediator;
        private CustomFilterNameChooser customFilterNameChooser = new CustomFilterNameChooser();

        private IContainer components;
        private GroupBox grpBooleanOperator;
        private RadioButton rbOr;
        private RadioButton rbAnd;
        private Label lblFilterName;
        private BindingSource queryRowBindingSource;
        private CustomFiltersEditor customFiltersEditor;
        private TextBox txtFilterName;
        private ToolStrip mainToolStrip;
        private ToolStripButton tsLoadButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsSaveButton;
        private ToolStripButton tsDiscardChangesButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsDeleteButton;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsApplyFilterButton;
        private ErrorProvider errorProvider;
        private ToolStripDropDownButton tsNewDropDownButton;
        private ToolStripMenuItem newFilterToolStripMenuItem;
        private ToolStripMenuItem newFilterFromExistingToolStripMenuItem;
        
        #endregion instance fields

		#region ctors

        static FilterCustomForm()
        {
            TextBox txt = null;
            // Each result is later passed to DataBindings.Add as the control or data-source
            // property name.
            textboxTextPropertyName = ObjectTrait.ExtractPropertyName(txt, () => txt.Text);
            RadioButton rb = null;
            radiobuttonCheckedPropertyName = ObjectTrait.ExtractPropertyName(rb, () => rb.Checked);
            CustomFilter cf = null;
            customFilterNamePropertyName = ObjectTrait.ExtractPropertyName(cf, () => cf.Name);
            customFilterDescriptionPropertyName = ObjectTrait.ExtractPropertyName(cf, () => cf.Description);
            customFilterIsAndPropertyName = ObjectTrait.ExtractPropertyName(cf, () => cf.IsAnd);
            customFilterIsOrPropertyName = ObjectTrait.ExtractPropertyName(cf, () => cf.IsOr);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FilterCustomForm()
        {
            InitializeComponent();

            // Calling the handler once right after subscribing sets editionMediator before any
            // button state is computed; Dispose removes the subscription.
            TheApp.Instance.EditionChanged += Instance_EditionChanged; 
            Instance_EditionChanged(this, EventArgs.Empty);
        }

        private void Instance_EditionChanged(object sender, EventArgs e)
        {
            editionMediator = IocContainer.GetEditionMediator();
            EnableDisableButtons();
        }

        #endregion ctors

		#region instance functions
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set only here, after base loading, so events raised while the form is being built
            // are ignored.
            processEvents = true;
        }

        protected override void PrepareData()
        {
            customFilters = TheApp.Instance.CustomFilters;
            // A null collection leaves the form usable only for loading: EnableDisableButtons
            // keeps New disabled, while Load still follows the edition permission.
            if(customFilters == null)
            {
                var msg = Resources.Strings.MessageBodyIncompatibleCustomFilterVersion + Environment.NewLine + Environment.NewLine + Resources.Strings.MessageBodyIncompatiblePrjUpdFailed;
                TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, msg, Strings.MessageTitleSorry, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            selectedCustomFilter = null;
        }

        protected override void LoadUIOnDataReady()
        {
            base.LoadUIOnDataReady();
            // Starts with no selection, so the edit fields come up empty and disabled.
            BindCustomFilterToUI(selectedCustomFilter);
            EnableDisableButtons();
        }

        /// <summary>
        /// Index -1 is the default for filters that are not in the collection yet; callers that
        /// pick an existing filter pass its position so later saves replace it in place.
        /// </summary>
        private void SetSelectedCustomFilter(CustomFilter customFilter, int customFilterIndex = -1)
        {
            selectedCustomFilterIndex = customFilterIndex;
            selectedCustomFilter = customFilter;
            BindCustomFilterToUI(selectedCustomFilter);
            EnableDisableButtons();
        }

        #region GUI handling
        /// <summary>
        /// With a filter selected, New and Load are blocked while there are unsaved edits so those
        /// edits cannot be silently replaced, and Discard is offered only then. Save needs both
        /// unsaved edits and the edition permission. With no filter, only New (if the collection
        /// exists) and Load can be enabled.
        /// </summary>
        private void EnableDisableButtons()
        {
            if (selectedCustomFilter != null)
            {
                tsDiscardChangesButton.Enabled = isDirty;
                tsNewDropDownButton.Enabled = !isDirty;
                tsLoadButton.Enabled = !isDirty && editionMediator.CanLoadCustomFilters;
                tsDeleteButton.Enabled = editionMediator.CanDeleteCustomFilters;
                tsSaveButton.Enabled = isDirty && editionMediator.CanSaveCustomFilters;
                tsApplyFilterButton.Enabled = true;    //Test, regardless of criteria emptyness, can't be detected at this moment
            }
            else 
            {
                tsDiscardChangesButton.Enabled = false;
                tsNewDropDownButton.Enabled = customFilters != null;
                tsLoadButton.Enabled = editionMediator.CanLoadCustomFilters;
                tsDeleteButton.Enabled = false;
                tsSaveButton.Enabled = false;
                tsApplyFilterButton.Enabled = false;
            }
        }

        private void rbAnd_CheckedChanged(object sender, EventArgs e)
        {
            if (!processEvents)
            {
                return;
            }
            // Flipping the partner button raises its CheckedChanged. With the flag off, that
            // handler returns at once instead of flipping this button back and calling SetDirty a
            // second time.
            processEvents = false;
            rbOr.Checked = !rbAnd.Checked;
            processEvents = true;
            SetDirty(true);
        }

        private void rbOr_CheckedChanged(object sender, EventArgs e)
        {
            if (!processEvents)
            {
                return;
            }
            processEvents = false;
            rbAnd.Checked = !rbOr.Checked; 
            processEvents = true;
            SetDirty(true);
        }

        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            ICollection<ExpressionRow> exprList = null;
            // The assignment inside the condition lets the same test reject a missing filter, a
            // null expression list and an empty one before the tabular view is opened.
            if (selectedCustomFilter == null || (exprList = selectedCustomFilter.ExpressionList) == null || exprList.Count == 0)
            {
                var caption = tsApplyFilterButton.Text;
                var msg = Strings.CustomFilterNoCriteria;
                TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error));
                return;
            }

            // Opens the tabular view with the selected filter as the last argument.
            TheApp.Instance.Commands.Invoke(CommandType.ViewTabular, (CrawlingSession)null, null, StartProjectForm.StartMode.LoadProject, null, null, null, -1, selectedCustomFilter);
        }

        private void btnSaveFilter_Click(object sender, EventArgs e) 
        {
            if (selectedCustomFilter == null)
            {
                return;
            }
            
            // The bindings update the filter only on validation, so this pushes the name and
            // operator from the controls into the filter before its name is checked.
            Validate();
            if (string.IsNullOrWhiteSpace(selectedCustomFilter.Name))
            {
                // A negative padding draws the error icon inside the right edge of the text box.
                errorProvider.SetIconPadding(txtFilterName, -20);
                errorProvider.SetError(txtFilterName, Resources.Strings.MessageEmptyNameNotAllowed);
                return;
            }
            // If the expression editor cannot save, the filter is not added or replaced and stays
            // dirty.
            if (!customFiltersEditor.Save())
            {
                return;
            }
            
            //if selectedCustomFilter was not in the customFilters collection then add the DB-Entity to the collection
            //otherwise the changes made
            if (selectedCustomFilterIndex > -1)
            {
                // Replacing at the stored index keeps the filter's position in the list.
                customFilters[selectedCustomFilterIndex] = selectedCustomFilter;
            }
            else
            {
                customFilters.Add(selectedCustomFilter);
                // Recording the new position makes the next save of this filter replace it instead
                // of adding a second copy.
                selectedCustomFilterIndex = customFilters.Count - 1;
            }
            SetDirty(false);
        }

        #region UI Resources
        private void BindCustomFilterToUI(CustomFilter customFilter)
        {
            // Existing bindings are cleared first, because WinForms throws if the same control
            // property is bound twice. The flag is off so the values pushed by the binding do not
            // look like edits.
            processEvents = false;
            txtFilterName.DataBindings.Clear();
            rbAnd.DataBindings.Clear();
            rbOr.DataBindings.Clear();
            
            if (customFilter != null)
            {
                txtFilterName.Enabled = true;
                customFiltersEditor.Enabled = true;
                rbAnd.Enabled = true;
                rbOr.Enabled = true;

                txtFilterName.DataBindings.Add(textboxTextPropertyName, customFilter, customFilterNamePropertyName, false, DataSourceUpdateMode.OnValidation);
                customFiltersEditor.BindIt(customFilter);
                rbAnd.DataBindings.Add(radiobuttonCheckedPropertyName, customFilter, customFilterIsAndPropertyName, false, DataSourceUpdateMode.OnValidation);
                rbOr.DataBindings.Add(radiobuttonCheckedPropertyName, customFilter, customFilterIsOrPropertyName, false, DataSourceUpdateMode.OnValidation);
            }
            else
            {
                // With no filter, the controls are reset to a neutral state (empty name, And
                // selected) and disabled, so nothing can be typed into a filter that does not
                // exist.
                txtFilterName.Text = string.Empty;
                customFiltersEditor.BindIt(null);
                rbAnd.Checked = true;
                
                txtFilterName.Enabled = false;
                customFiltersEditor.Enabled = false;
                rbAnd.Enabled = false;
                rbOr.Enabled = false;
            }

            processEvents = true;
        }
        #endregion UI Resources
        #endregion GUI handling

        #region event handling
        private void btnNewFilter_Click(object sender, EventArgs e)
        {
            // The dirty flag is set first, so the button refresh inside SetSelectedCustomFilter
            // already sees the new, unsaved filter as dirty. The filter gets index -1, so saving
            // appends it.
            SetDirty(true);
            SetSelectedCustomFilter(new CustomFilter { Name = customFilterNameChooser.CalculateANewName(), Description = String.Empty, IsAnd = true });
        }

        private void newFilterFromExistingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (customFilters == null || customFilters.Count == 0)
            {
                TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, Resources.Strings.NoCustomFilters, Resources.Strings.MessageTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning));
                return;
            }

            using (var picker = new CustomFilterPicker())
            {
                picker.SetCustomFilters(customFilters);
                if (selectedCustomFilter != null)
                {
                    picker.SetSelectedCustomFilter(selectedCustomFilter);
                }
                DialogResult dialogResult = picker.ShowDialog(this);
                
                if (dialogResult == DialogResult.OK)
                {
                    // The clone is selected with index -1, so saving adds it as a new entry and
                    // the source filter is left unchanged.
                    processEvents = false;
                    SetDirty(true);
                    var clonedCustomFilter = CloneCustomFilter(picker.SelectedCustomFilter);
                    SetSelectedCustomFilter(clonedCustomFilter);
                    processEvents = true;
                }
            }
        }

        /// <summary>
        /// Builds a detached copy under a freshly chosen name. It copies the description and
        /// operator, and rebuilds the expression list row by row; a null source list yields an
        /// empty list.
        /// </summary>
        CustomFilter CloneCustomFilter(CustomFilter toBeCloned)
        {
            var newName = customFilterNameChooser.CalculateANewName();
            
            var newCloned = new CustomFilter
            {
                Name = newName,
                Description = toBeCloned.Description,
                IsAnd = toBeCloned.IsAnd,
                ExpressionList = new List<ExpressionRow>()
            };

            if (toBeCloned.ExpressionList != null)
            {
                foreach(var e in toBeCloned.ExpressionList)
                {
                    newCloned.ExpressionList.Add(CloneExpressionRow(newCloned, e));
                }
            }
            return newCloned;
        }

        ExpressionRow CloneExpressionRow(CustomFilter customFilter, ExpressionRow toBeCloned)
        {
            // Each copied row is re-parented to the clone through its CustomFilter property, so no
            // row of the clone points back to the source filter.
            var cloned = new ExpressionRow
            {
                CaseSensitive = toBeCloned.CaseSensitive,
                CustomFilter = customFilter,
                Operator = toBeCloned.Operator,
                Property = toBeCloned.Property,
                Value = toBeCloned.Value,
                ValuePreparer = toBeCloned.ValuePreparer
            };
            return cloned;
        }

        private void btnLoadFilter_Click(object sender, EventArgs e)
        {
            if (customFilters == null || customFilters.Count == 0)
            {
                TheApp.Instance.ShowMessageBox(()=>MessageBox.Show(this, Resources.Strings.NoCustomFilters, Strings.MessageTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning));
                return;
            }

            using (var picker = new CustomFilterPicker())
            {
                picker.SetCustomFilters(customFilters);
                if (selectedCustomFilter != null)
                {
                    picker.SetSelectedCustomFilter(selectedCustomFilter);
                }
                DialogResult dialogResult = picker.ShowDialog(this);

                if (dialogResult == DialogResult.OK)
                {
                    // Choosing the filter that is already selected returns without rebinding, so
                    // the controls are not reset.
                    if (selectedCustomFilterIndex == picker.SelectedCustomFilterIndex)
                    {
                        return;
                    }
                    else
                    {
                        processEvents = false;
                        selectedCustomFilterIndex = picker.SelectedCustomFilterIndex;
                        // Passing the picker's index ties later saves and discards to that entry
                        // of the collection.
                        SetSelectedCustomFilter(picker.SelectedCustomFilter, picker.SelectedCustomFilterIndex);
                        processEvents = true;
                    }
                }
            }     
        }

        private void btnDeleteFilter_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = DialogResult.None;
            
            // ShowMessageBox takes a lambda, so the user's answer is captured into the local
            // variable through the closure.
            TheApp.Instance.ShowMessageBox(()=>
            {
                // The default button is No (Button2), so pressing Enter does not delete.
                var dr = MessageBox.Show(this, string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.Strings.ConfirmCustomFilterDeletion, selectedCustomFilter.Name), Strings.MessageTitleWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                dialogResult = dr;
                return dr;
            });
            
            
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }
            customFilters.Remove(selectedCustomFilter);
            // The dirty flag is cleared before the selection is cleared, so no dirty marker is
            // left for a filter that no longer exists.
            SetDirty(false);
            SetSelectedCustomFilter(null);
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            SetDirty(false);
            // Only filters already in the collection (index above -1) go through RestoreItem. A
            // new, never-saved filter skips it and is simply rebound as it is.
            if (selectedCustomFilterIndex > -1 && selectedCustomFilter != null)
            {
                TheApp.Instance.CustomFilters.RestoreItem(selectedCustomFilterIndex, selectedCustomFilter);
            }
            // Rebinding the same filter and index refreshes the controls and the editor from the
            // filter's current state.
            SetSelectedCustomFilter(selectedCustomFilter, selectedCustomFilterIndex);
        }

        private void SetDirty(bool isDirty)
        {
            // Returning early when nothing changes avoids refreshing the buttons and editing the
            // tab title on every keystroke.
            if (this.isDirty == isDirty)
            {
                return;
            }
            this.isDirty = isDirty;
            EnableDisableButtons();
            
            //Set an indicator to the tab's name
            if (this.isDirty)
            {
                // The StartsWith check stops the marker from being added twice. For example,
                // "Filters" becomes "* Filters" when dirty and "Filters" again when saved.
                if (!this.Text.StartsWith(dirtyTag, StringComparison.InvariantCultureIgnoreCase))
                {
                    this.Text = dirtyTag + this.Text;
                }
            }
            else if (this.Text.StartsWith(dirtyTag, StringComparison.InvariantCultureIgnoreCase))
            {
                this.Text = this.Text.Replace(dirtyTag, string.Empty);
            }
        }

        private void txtFilterName_TextChanged(object sender, EventArgs e)
        {
            // The error icon is cleared before the processEvents check, so a rebind from code also
            // removes a stale empty-name error.
            errorProvider.Clear();
            if (!processEvents)
            {
                return;
            }
            SetDirty(true);
        }

        private void txtCustomFilterDescription_TextChanged(object sender, EventArgs e)
        {
            if (!processEvents)
            {
                return;
            }
            SetDirty(true);
        }

        private void customFiltersEditor_CustomFilterChanged(object sender, EventArgs e)
        {
            if (!processEvents)
            {
                return;
            }
            SetDirty(true);
        }

        public bool CanClose
        {
            // The tab can close without asking only when there are no unsaved edits.
            get { return !isDirty; }
        }

        /// <summary>
        /// This method must consider the case in which the form is editing a custom filter and has unsaved changes
        /// and the user may SAVE, DISCARD (will lose all changes) or CANCEL (will browse)
        /// </summary>
        public bool AfterUserInteractionCanIBeClosed()
        {
            // If the filter is dirty but saving is not permitted, no prompt is shown and the
            // method reports that the tab can close.
            bool canClose = true;
            if (isDirty && editionMediator.CanSaveCustomFilters)
            {
                DialogResult dialogResult = DialogResult.None;
                TheApp.Instance.ShowMessageBox(()=> dialogResult = MessageBox.Show(this, Resources.Strings.UnsavedChangesContinue, Strings.MessageTitleWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1));
        
                // A result that matches no case, such as None, leaves canClose at true.
                switch (dialogResult)
                {
                    case DialogResult.Cancel: // cancel >> keep changes -> browsing not allowed
                        canClose = false;
                        break;
                    case DialogResult.No:  // no >> discard changes -> browsing allowed 
                        btnUndo_Click(this, EventArgs.Empty);
                        canClose = true;
                        break;
                    case DialogResult.Yes: // yes >> save changes -> browsing allowed 
                        btnSaveFilter_Click(this, EventArgs.Empty);
                        // Saving can fail (empty name, or an editor save that returns false), so
                        // closing is allowed only if the dirty flag was actually cleared.
                        canClose = !isDirty;
                        break;
                }
            }
            return canClose;
        }

        public override bool CanSurvivePrjChange
        {
            get { return true; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
              
                // Unsubscribing stops the app-wide instance from keeping this form alive and from
                // calling the handler on disposed controls.
                TheApp.Instance.EditionChanged -= Instance_EditionChanged; 
            }

            base.Dispose(disposing);

        }

        #endregion event handling

        #region designer
        /// <summary>
        /// Builds the controls and wires the toolbar and menu clicks to the handlers above. rbAnd
        /// starts checked, which matches the neutral state that BindCustomFilterToUI sets when no
        /// filter is selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FilterCustomForm));
            this.queryRowBindingSource = new BindingSource(this.components);
            this.grpBooleanOperator = new GroupBox();
            this.rbOr = new RadioButton();
            this.rbAnd = new RadioButton();
            this.lblFilterName = new Label();
            this.customFiltersEditor = new CustomFiltersEditor();
            this.txtFilterName = new TextBox();
            this.mainToolStrip = new ToolStrip();
            this.tsLoadButton = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsSaveButton = new ToolStripButton();
            this.tsDiscardChangesButton = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsDeleteButton = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tsApplyFilterButton = new ToolStripButton();
            this.tsNewDropDownButton = new ToolStripDropDownButton();
            this.newFilterToolStripMenuItem = new ToolStripMenuItem();
            this.newFilterFromExistingToolStripMenuItem = new ToolStripMenuItem();
            this.errorProvider = new ErrorProvider(this.components);
            ((ISupportInitialize)(this.queryRowBindingSource)).BeginInit();
            this.grpBooleanOperator.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // queryRowBindingSource
            // 
            this.queryRowBindingSource.DataSource = typeof(ExpressionRow);
            // 
            // grpBooleanOperator
            // 
            this.grpBooleanOperator.Controls.Add(this.rbOr);
            this.grpBooleanOperator.Controls.Add(this.rbAnd);
            resources.ApplyResources(this.grpBooleanOperator, "grpBooleanOperator");
            this.grpBooleanOperator.Name = "grpBooleanOperator";
            this.grpBooleanOperator.TabStop = false;
            // 
            // rbOr
            // 
            resources.ApplyResources(this.rbOr, "rbOr");
            this.rbOr.Name = "rbOr";
            this.rbOr.UseVisualStyleBackColor = true;
            this.rbOr.CheckedChanged += new EventHandler(this.rbOr_CheckedChanged);
            // 
            // rbAnd
            // 
            resources.ApplyResources(this.rbAnd, "rbAnd");
            this.rbAnd.Checked = true;
            this.rbAnd.Name = "rbAnd";
            this.rbAnd.TabStop = true;
            this.rbAnd.UseVisualStyleBackColor = true;
            this.rbAnd.CheckedChanged += new EventHandler(this.rbAnd_CheckedChanged);
            // 
            // lblFilterName
            // 
            resources.ApplyResources(this.lblFilterName, "lblFilterName");
            this.lblFilterName.Name = "lblFilterName";
            // 
            // customFiltersEditor
            // 
            resources.ApplyResources(this.customFiltersEditor, "customFiltersEditor");
            this.customFiltersEditor.Name = "customFiltersEditor";
            this.customFiltersEditor.CustomFilterChanged += new EventHandler<EventArgs>(this.customFiltersEditor_CustomFilterChanged);
            // 
            // txtFilterName
            // 
            resources.ApplyResources(this.txtFilterName, "txtFilterName");
            this.txtFilterName.Name = "txtFilterName";
            this.txtFilterName.TextChanged += new EventHandler(this.txtFilterName_TextChanged);
            // 
            // mainToolStrip
            // 
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.CanOverflow = false;
            this.mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] {
                this.tsNewDropDownButton,
                this.tsLoadButton,
                this.toolStripSeparator1,
                this.tsSaveButton,
                this.tsDiscardChangesButton,
                this.toolStripSeparator2,
                this.tsDeleteButton,
                this.toolStripSeparator3,
                this.tsApplyFilterButton});
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.ShowItemToolTips = false;
            // 
            // tsLoadButton
            // 
            resources.ApplyResources(this.tsLoadButton, "tsLoadButton");
            this.tsLoadButton.Name = "tsLoadButton";
            this.tsLoadButton.Click += new EventHandler(this.btnLoadFilter_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsSaveButton
            // 
            resources.ApplyResources(this.tsSaveButton, "tsSaveButton");
            this.tsSaveButton.Name = "tsSaveButton";
            this.tsSaveButton.Click += new EventHandler(this.btnSaveFilter_Click);
            // 
            // tsDiscardChangesButton
            // 
            resources.ApplyResources(this.tsDiscardChangesButton, "tsDiscardChangesButton");
            this.tsDiscardChangesButton.Name = "tsDiscardChangesButton";
            this.tsDiscardChangesButton.Click += new EventHandler(this.btnUndo_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsDeleteButton
            // 
            resources.ApplyResources(this.tsDeleteButton, "tsDeleteButton");
            this.tsDeleteButton.Name = "tsDeleteButton";
            this.tsDeleteButton.Click += new EventHandler(this.btnDeleteFilter_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsApplyFilterButton
            // 
            resources.ApplyResources(this.tsApplyFilterButton, "tsApplyFilterButton");
            this.tsApplyFilterButton.Name = "tsApplyFilterButton";
            this.tsApplyFilterButton.Click += new EventHandler(this.btnApplyFilter_Click);
            // 
            // tsNewDropDownButton
            // 
            this.tsNewDropDownButton.DropDownItems.AddRange(new ToolStripItem[] {
                this.newFilterToolStripMenuItem,
                this.newFilterFromExistingToolStripMenuItem});
            resources.ApplyResources(this.tsNewDropDownButton, "tsNewDropDownButton");
            this.tsNewDropDownButton.Name = "tsNewDropDownButton";
            // 
            // newFilterToolStripMenuItem
            // 
            this.newFilterToolStripMenuItem.Name = "newFilterToolStripMenuItem";
            resources.ApplyResources(this.newFilterToolStripMenuItem, "newFilterToolStripMenuItem");
            this.newFilterToolStripMenuItem.Click += new EventHandler(this.btnNewFilter_Click);
            // 
            // newFilterFromExistingToolStripMenuItem
            // 
            this.newFilterFromExistingToolStripMenuItem.Name = "newFilterFromExistingToolStripMenuItem";
            resources.ApplyResources(this.newFilterFromExistingToolStripMenuItem, "newFilterFromExistingToolStripMenuItem");
            this.newFilterFromExistingToolStripMenuItem.Click += new EventHandler(this.newFilterFromExistingToolStripMenuItem_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // FilterCustomForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpBooleanOperator);
            this.Controls.Add(this.customFiltersEditor);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.txtFilterName);
            this.Controls.Add(this.lblFilterName);
            this.DontUseLoadProgress = true;
            this.Name = "FilterCustomForm";
            this.Controls.SetChildIndex(this.lblFilterName, 0);
            this.Controls.SetChildIndex(this.txtFilterName, 0);
            this.Controls.SetChildIndex(this.mainToolStrip, 0);
            this.Controls.SetChildIndex(this.customFiltersEditor, 0);
            this.Controls.SetChildIndex(this.grpBooleanOperator, 0);
            ((ISupportInitialize)(this.queryRowBindingSource)).EndInit();
            this.grpBooleanOperator.ResumeLayout(false);
            this.grpBooleanOperator.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion designer
        #endregion instance functions
	}
}
