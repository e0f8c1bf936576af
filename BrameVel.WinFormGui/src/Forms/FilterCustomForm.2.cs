/*
 * Edits saved custom filters in a tool window that stays open across project changes, acting as
 * the view for FilterCustomFormController. The controller owns the selected filter, the dirty flag
 * and the edition permissions. The form forwards toolbar clicks to the controller and shows the
 * selected CustomFilter through data bindings whose property names the static constructor extracts
 * once. It reports user edits back through SetDirty. ProcessEvents is the shared switch: while it
 * is false, changes made by code (construction, rebinding, keeping the AND/OR pair in step) are
 * not counted as edits. The list of all filters lives in a BindingList that the controller changes
 * through AddFilter, RemoveFilter and SetCustomFilter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using System.Linq.Expressions;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Utility;
using BrameVel.WinFormGui.Decorators;
using System.ComponentModel;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
  public class FilterCustomForm : TabFormView, IFilterCustomFormView, GuiInterfaces.ICloseView
  {
    /// <summary>
    /// Created in the constructor after InitializeComponent, with this form as its view, and also
    /// handed to the base class through Controller.
    /// </summary>
    FilterCustomFormController controller;

    /// <summary>
    /// Filled once by the static constructor and used as the control-side property names in
    /// BindCustomFilterToUI.
    /// </summary>
    static readonly string textboxTextPropertyName;
    static readonly string radiobuttonCheckedPropertyName;

    /// <summary>
    /// The entity-side data member names paired with the control names in BindCustomFilterToUI.
    /// </summary>
    static readonly string customFilterNamePropertyName;
    static readonly string customFilterDescriptionPropertyName;
    static readonly string customFilterIsAndPropertyName;
    static readonly string customFilterIsOrPropertyName;

    /// <summary>
    /// False by default, so it stays off from construction until OnLoad.
    /// </summary>
    public bool ProcessEvents { get; set; }
    /// <summary>
    /// Null until CustomFilters is assigned. EnableDisableButtons reads null as "filters not yet
    /// read", and AddFilter, RemoveFilter and FiltersCount need it assigned.
    /// </summary>
    BindingList<BrameVel.Spider.DB.Entities.CustomFilter> customFilters;
    /// <summary>
    /// The setter casts, so any IList other than a BindingList of CustomFilter throws
    /// InvalidCastException.
    /// </summary>
    public IList CustomFilters
    {
      get { return customFilters; }
      set { customFilters = (BindingList<BrameVel.Spider.DB.Entities.CustomFilter>)value; }
    }

    /// <summary>
    /// Looks up the binding property names from expression trees instead of string literals, so
    /// renaming a property breaks the build rather than the bindings. The lambdas are only
    /// inspected and never invoked, so the null locals are never dereferenced.
    /// </summary>
    static FilterCustomForm()
    {
      #region Extract property names

      #region textboxes text
      {
        TextBox txt = null;
        Expression<Func<string>> propertytExpression = (() => txt.Text);
        textboxTextPropertyName = ObjectTrait.ExtractPropertyName(txt, propertytExpression);
      }
      #endregion
      #region radiobuttons checked
      {
        RadioButton rb = null;
        Expression<Func<bool>> propertytExpression = (() => rb.Checked);
        radiobuttonCheckedPropertyName = ObjectTrait.ExtractPropertyName(rb, propertytExpression);
      }
      #endregion

      #region customFilter.Name
      {
        BrameVel.Spider.DB.Entities.CustomFilter cf = null;
        Expression<Func<string>> propertytExpression = (() => cf.Name);
        customFilterNamePropertyName = ObjectTrait.ExtractPropertyName(cf, propertytExpression);
      }
      #endregion
      #region customFilter.Description
      {
        BrameVel.Spider.DB.Entities.CustomFilter cf = null;
        Expression<Func<string>> propertytExpression = (() => cf.Description);
        customFilterDescriptionPropertyName = ObjectTrait.ExtractPropertyName(cf, propertytExpression);
      }
      #endregion
      #region customFilter.IsAnd
      {
        BrameVel.Spider.DB.Entities.CustomFilter cf = null;
        Expression<Func<bool>> propertytExpression = (() => cf.IsAnd);
        customFilterIsAndPropertyName = ObjectTrait.ExtractPropertyName(cf, propertytExpression);
      }
      #endregion
      #region customFilter.IsOr
      {
        BrameVel.Spider.DB.Entities.CustomFilter cf = null;
        Expression<Func<bool>> propertytExpression = (() => cf.IsOr);
        customFilterIsOrPropertyName = ObjectTrait.ExtractPropertyName(cf, propertytExpression);
      }
      #endregion

      #endregion
    }

    public FilterCustomForm()
    {
      InitializeComponent();

      // Needs InitializeComponent to have run first, because customFiltersEditor is created there.
      customFiltersEditor.Controller.CustomFilterChanged += new EventHandler<EventArgs>(customFiltersEditor_CustomFilterChanged);

      controller = new FilterCustomFormController(this);
      Controller = controller;

      // Runs the edition handler once by hand, so the controller picks up the current edition's
      // permissions before the form is shown.
      controller.Instance_EditionChanged(this, null);
    }

    #region events

    #region events overrides, events handlers

    protected override void OnLoad(System.EventArgs e)
    {
      base.OnLoad(e);

      // ProcessEvents stays false until the form loads, so control changes made during
      // construction and first binding do not mark the filter dirty.
      ProcessEvents = true;
    }

    #endregion

    /// <summary>
    /// While there are unsaved changes, New and Load are disabled so the edits cannot be replaced
    /// silently. Save additionally needs the edition's save permission. With no filter selected,
    /// only New (once the stored filters were read) and Load, if permitted, can be used.
    /// </summary>
    public void EnableDisableButtons()
    {
      // With a filter selected that is dirty and may be saved, Save and Discard are on and New and
      // Load are off. Delete depends on the permission alone.
      if (controller.selectedCustomFilter != null)
      {
        tsDiscardChangesButton.Enabled = controller.isDirty;
        tsNewDropDownButton.Enabled = !controller.isDirty;
        tsLoadButton.Enabled = (!controller.isDirty && controller.editionMediator.CanLoadCustomFilters);
        tsDeleteButton.Enabled = controller.editionMediator.CanDeleteCustomFilters;
        tsSaveButton.Enabled = (controller.isDirty && controller.editionMediator.CanSaveCustomFilters);

        EnableDisableApplyButton(true);
      }
      else
      {
        tsDiscardChangesButton.Enabled = false;
        // New needs the filter list, so it stays disabled until CustomFilters has been set.
        tsNewDropDownButton.Enabled = customFilters != null;
        tsLoadButton.Enabled = controller.editionMediator.CanLoadCustomFilters;
        tsDeleteButton.Enabled = false;
        tsSaveButton.Enabled = false;

        EnableDisableApplyButton(false);
      }
    }

    /// <summary>
    /// Apply changes colour as well as Enabled, so its highlight always matches its state. Both go
    /// through SafeGui on the owning tool strip.
    /// </summary>
    private void EnableDisableApplyButton(bool enabled)
    {
      // The disabled Apply button falls back to the plain control colour, so only an enabled Apply
      // shows the theme's action colour.
      Color color = enabled ? ThemeManager.CurrentTheme.ActionButton2 : SystemColors.Control;
      SafeGui.SetToolStripItemBackColor(this.mainToolStrip, this.tsApplyFilterButton, color);
      SafeGui.SetToolStripItemEnabled(this.mainToolStrip, this.tsApplyFilterButton, enabled);
    }

    /// <summary>
    /// Setting rbOr.Checked raises rbOr_CheckedChanged. ProcessEvents is cleared around it so that
    /// handler returns at once instead of flipping rbAnd back. The two buttons stay exact opposites
    /// and dirty is set only once.
    /// </summary>
    private void rbAnd_CheckedChanged(object sender, EventArgs e)
    {
      if (!ProcessEvents) return;
      ProcessEvents = false;
      rbOr.Checked = !rbAnd.Checked;
      ProcessEvents = true;
      controller.SetDirty(true);
    }

    /// <summary>
    /// Mirror of rbAnd_CheckedChanged. The same ProcessEvents guard stops the two handlers from
    /// re-entering each other.
    /// </summary>
    private void rbOr_CheckedChanged(object sender, EventArgs e)
    {
      if (!ProcessEvents) return;
      ProcessEvents = false;
      rbAnd.Checked = !rbOr.Checked;
      ProcessEvents = true;
      controller.SetDirty(true);
    }

    private void btnApplyFilter_Click(object sender, System.EventArgs e)
    {
      controller.ApplyFilter();
    }

    private void btnSaveFilter_Click(object sender, System.EventArgs e)
    {
      controller.SaveFilter();
    }

    /// <summary>
    /// Events are suppressed for the whole rebind, so the TextChanged and CheckedChanged events
    /// raised by clearing and adding bindings never mark the filter dirty. A null filter clears the
    /// fields, resets the operator to AND and disables editing.
    /// </summary>
    public void BindCustomFilterToUI(CustomFilter customFilter)
    {
      ProcessEvents = false;

      // A control property that already has a binding cannot take a second one, so the old
      // bindings go before any new ones are added.
      txtFilterName.DataBindings.Clear();
      rbAnd.DataBindings.Clear();
      rbOr.DataBindings.Clear();

      if (customFilter != null)
      {
        txtFilterName.Enabled = true;
        customFiltersEditor.Enabled = true;
        rbAnd.Enabled = true;
        rbOr.Enabled = true;

        // With OnValidation the entity is updated only when the control validates. ValidateForm is
        // what pushes pending edits into the CustomFilter.
        txtFilterName.DataBindings.Add(textboxTextPropertyName, customFilter, customFilterNamePropertyName, false, DataSourceUpdateMode.OnValidation);
        // The editor takes the filter directly rather than through a data binding.
        customFiltersEditor.BindIt(customFilter);
        rbAnd.DataBindings.Add(radiobuttonCheckedPropertyName, customFilter, customFilterIsAndPropertyName, false, DataSourceUpdateMode.OnValidation);
        rbOr.DataBindings.Add(radiobuttonCheckedPropertyName, customFilter, customFilterIsOrPropertyName, false, DataSourceUpdateMode.OnValidation);
      }
      else
      {
        // With no filter, the fields are reset by code while events are off, so the reset does not
        // mark anything dirty.
        txtFilterName.Text = string.Empty;
        customFiltersEditor.BindIt((CustomFilter)null);
        rbAnd.Checked = true;
        txtFilterName.Enabled = false;
        customFiltersEditor.Enabled = false;
        rbAnd.Enabled = false;
        rbOr.Enabled = false;
      }

      // Switched back on last, so only changes made after the rebind count as edits.
      ProcessEvents = true;
    }

    #region button actions

    private void btnNewFilter_Click(object sender, System.EventArgs e)
    {
      controller.NewFilter();
    }

    private void newFilterFromExistingToolStripMenuItem_Click(object sender, EventArgs e)
    {
      controller.NewFilterFromExistingToolStripMenuItem();
    }

    private void btnLoadFilter_Click(object sender, EventArgs e)
    {
      controller.LoadFilter();
    }

    private void btnDeleteFilter_Click(object sender, EventArgs e)
    {
      controller.DeleteFilter();
    }

    private void btnUndo_Click(object sender, EventArgs e)
    {
      controller.Undo();
    }

    #endregion

    /// <summary>
    /// The error icon is cleared before the ProcessEvents check, so a stale name error also goes
    /// away when text changes during a rebind.
    /// </summary>
    private void txtFilterName_TextChanged(object sender, EventArgs e)
    {
      errorProvider.Clear();
      if (!ProcessEvents) return;
      controller.SetDirty(true);
    }

    private void customFiltersEditor_CustomFilterChanged(object sender, EventArgs e)
    {
      if (!ProcessEvents) return;
      controller.SetDirty(true);
    }

    #endregion

    #region base class implementations

    /// <summary>
    /// Keeps this tool window open across project changes.
    /// </summary>
    public override bool CanSurvivePrjChange { get { return true; } }
    
    #endregion

    /// <summary>
    /// Returns true only when the picker closes with OK and its index differs from
    /// selectedCustomFilterIndex. Cancel or closing the dialog returns false, with a null filter
    /// and index -1.
    /// </summary>
    public bool ShowCustomFilterPicker(out CustomFilter selectedCustomFilter, out int selectedCustomFilterIndex)
    {
      bool filterChanged = false;
      selectedCustomFilter = null;
      selectedCustomFilterIndex = -1;

      // The picker's results are read inside the using block, before the picker is disposed.
      using (CustomFilterPicker picker = new CustomFilterPicker())
      {
        // The picker gets the whole list and, when one exists, the filter currently being edited
        // as its preselection.
        picker.SetCustomFilters(customFilters);
        if (controller.selectedCustomFilter != null)
          picker.SetSelectedCustomFilter(controller.selectedCustomFilter);

        DialogResult dr = picker.ShowDialog(this);
        if (dr == System.Windows.Forms.DialogResult.OK)
        {
          if (selectedCustomFilterIndex == picker.SelectedCustomFilterIndex) return false;

          selectedCustomFilter = picker.SelectedCustomFilter;
          selectedCustomFilterIndex = picker.SelectedCustomFilterIndex;
          filterChanged = true;
        }
      }

      return filterChanged;
    }

    public void RemoveFilter(CustomFilter filter)
    {
      // Changing the BindingList raises its list-changed notification for anything bound to it.
      customFilters.Remove(filter);
    }

    public void AddFilter(CustomFilter filter)
    {
      customFilters.Add(filter);
    }

    public int FiltersCount()
    {
      return customFilters.Count;
    }

    public string FormText { get { return Text; } set { Text = value; } }

    public void ShowMessageBoxError(string message, string title)
    {
      // Every message box is shown through TheApp.Instance.ShowMessageBox, owned by this form.
      TheApp.Instance.ShowMessageBox(() => { return MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Stop); });
    }

    public void ShowMessageBoxWarning(string message, string title)
    {
      TheApp.Instance.ShowMessageBox(() => { return MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning); });
    }

    /// <summary>
    /// dialogResult is assigned inside the lambda. If the message box does not run, it stays None
    /// and maps to null, the same as Cancel.
    /// </summary>
    public bool? ShowShowMessageBoxYesNoCancel(string message, string title)
    {
      DialogResult dialogResult = DialogResult.None;
      // The lambda assigns the captured local, so the switch below sees the user's answer once the
      // box has run.
      TheApp.Instance.ShowMessageBox(() => { return dialogResult = MessageBox.Show(this, message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1); });

      switch (dialogResult)
      {
        case System.Windows.Forms.DialogResult.Yes: return true;
        case System.Windows.Forms.DialogResult.No: return false;

        case System.Windows.Forms.DialogResult.Cancel:
        default:
          return null;
      }
    }

    public void SetTxtFilterNameErrorProvider(string message)
    {
      // A negative padding draws the error icon over the right edge of the text box instead of
      // beside it.
      errorProvider.SetIconPadding(txtFilterName, -20);
      errorProvider.SetError(txtFilterName, message);
    }

    public void ValidateForm()
    {
      base.Validate();
    }

    public string ApplyFilterButtonText { get { return tsApplyFilterButton.Text; } }

    /// <summary>
    /// Replaces the entry in the binding list, so bound views see an item change rather than a
    /// remove and add.
    /// </summary>
    public void SetCustomFilter(int idx, CustomFilter filter)
    {
      customFilters[idx] = filter;
    }

    public CustomFiltersEditorController GetcustomFiltersEditorController()
    {
      return customFiltersEditor.Controller;
    }

    /// <summary>
    /// These ICloseView members do nothing here, and IsSomethingDisposed returns false in every
    /// case.
    /// </summary>
    public void CloseForm(){ }
    public void DisposeForm() { }
    public bool IsFormDisposed { get { return base.IsDisposed; } }
    public bool IsSomethingDisposed()
    {
      return false;
    }

    /// <summary>
    /// Disposing components also disposes the binding source and error provider created with it in
    /// InitializeComponent.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
        // Detaches controller.Instance_EditionChanged from the app-wide EditionChanged event when
        // the form is disposed.
        BrameVel.WinFormGui.ObjectModel.TheApp.Instance.EditionChanged -= new EventHandler<Spider.ItemEventArgs<WinFormGui.EditionMediators.IEditionMediator>>(controller.Instance_EditionChanged);
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Container for the components that take it in their constructor (queryRowBindingSource and
    /// errorProvider), so they are disposed with the form.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.GroupBox grpBooleanOperator;
    private System.Windows.Forms.RadioButton rbOr;
    private System.Windows.Forms.RadioButton rbAnd;
    private System.Windows.Forms.Label lblFilterName;
    private System.Windows.Forms.BindingSource queryRowBindingSource;
    private BrameVel.WinFormGui.Controls.CustomFiltersEditor customFiltersEditor;
    private System.Windows.Forms.TextBox txtFilterName;
    private System.Windows.Forms.ToolStrip mainToolStrip;
    private System.Windows.Forms.ToolStripButton tsLoadButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton tsSaveButton;
    private System.Windows.Forms.ToolStripButton tsDiscardChangesButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton tsDeleteButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton tsApplyFilterButton;
    private System.Windows.Forms.ErrorProvider errorProvider;
    private System.Windows.Forms.ToolStripDropDownButton tsNewDropDownButton;
    private System.Windows.Forms.ToolStripMenuItem newFilterToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem newFilterFromExistingToolStripMenuItem;

    /// <summary>
    /// Text, sizes and positions come from the form's resources through ApplyResources. rbAnd
    /// starts checked, and every handler is wired here while ProcessEvents is still false, so no
    /// change made here marks the filter dirty. The toolbar order is New, Load, Save, Discard,
    /// Delete, then Apply, with separators between the groups.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterCustomForm));
      this.queryRowBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.grpBooleanOperator = new System.Windows.Forms.GroupBox();
      this.rbOr = new System.Windows.Forms.RadioButton();
      this.rbAnd = new System.Windows.Forms.RadioButton();
      this.lblFilterName = new System.Windows.Forms.Label();
      this.customFiltersEditor = new BrameVel.WinFormGui.Controls.CustomFiltersEditor();
      this.txtFilterName = new System.Windows.Forms.TextBox();
      this.mainToolStrip = new System.Windows.Forms.ToolStrip();
      this.tsLoadButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsSaveButton = new System.Windows.Forms.ToolStripButton();
      this.tsDiscardChangesButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsDeleteButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.tsApplyFilterButton = new System.Windows.Forms.ToolStripButton();
      this.tsNewDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
      this.newFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.newFilterFromExistingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.queryRowBindingSource)).BeginInit();
      this.grpBooleanOperator.SuspendLayout();
      this.mainToolStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // queryRowBindingSource
      // 
      this.queryRowBindingSource.DataSource = typeof(BrameVel.Spider.DB.Entities.ExpressionRow);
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
      this.rbOr.CheckedChanged += new System.EventHandler(this.rbOr_CheckedChanged);
      // 
      // rbAnd
      // 
      resources.ApplyResources(this.rbAnd, "rbAnd");
      this.rbAnd.Checked = true;
      this.rbAnd.Name = "rbAnd";
      this.rbAnd.TabStop = true;
      this.rbAnd.UseVisualStyleBackColor = true;
      this.rbAnd.CheckedChanged += new System.EventHandler(this.rbAnd_CheckedChanged);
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
      // 
      // txtFilterName
      // 
      resources.ApplyResources(this.txtFilterName, "txtFilterName");
      this.txtFilterName.Name = "txtFilterName";
      this.txtFilterName.TextChanged += new System.EventHandler(this.txtFilterName_TextChanged);
      // 
      // mainToolStrip
      // 
      resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
      this.mainToolStrip.CanOverflow = false;
      this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
      this.tsLoadButton.Click += new System.EventHandler(this.btnLoadFilter_Click);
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
      this.tsSaveButton.Click += new System.EventHandler(this.btnSaveFilter_Click);
      // 
      // tsDiscardChangesButton
      // 
      resources.ApplyResources(this.tsDiscardChangesButton, "tsDiscardChangesButton");
      this.tsDiscardChangesButton.Name = "tsDiscardChangesButton";
      this.tsDiscardChangesButton.Click += new System.EventHandler(this.btnUndo_Click);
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
      this.tsDeleteButton.Click += new System.EventHandler(this.btnDeleteFilter_Click);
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
      this.tsApplyFilterButton.Click += new System.EventHandler(this.btnApplyFilter_Click);
      // 
      // tsNewDropDownButton
      // 
      this.tsNewDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFilterToolStripMenuItem,
            this.newFilterFromExistingToolStripMenuItem});
      resources.ApplyResources(this.tsNewDropDownButton, "tsNewDropDownButton");
      this.tsNewDropDownButton.Name = "tsNewDropDownButton";
      // 
      // newFilterToolStripMenuItem
      // 
      this.newFilterToolStripMenuItem.Name = "newFilterToolStripMenuItem";
      resources.ApplyResources(this.newFilterToolStripMenuItem, "newFilterToolStripMenuItem");
      this.newFilterToolStripMenuItem.Click += new System.EventHandler(this.btnNewFilter_Click);
      // 
      // newFilterFromExistingToolStripMenuItem
      // 
      this.newFilterFromExistingToolStripMenuItem.Name = "newFilterFromExistingToolStripMenuItem";
      resources.ApplyResources(this.newFilterFromExistingToolStripMenuItem, "newFilterFromExistingToolStripMenuItem");
      this.newFilterFromExistingToolStripMenuItem.Click += new System.EventHandler(this.newFilterFromExistingToolStripMenuItem_Click);
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // FilterCustomForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.grpBooleanOperator);
      this.Controls.Add(this.customFiltersEditor);
      this.Controls.Add(this.mainToolStrip);
      this.Controls.Add(this.txtFilterName);
      this.Controls.Add(this.lblFilterName);
      this.Name = "FilterCustomForm";
      this.Controls.SetChildIndex(this.lblFilterName, 0);
      this.Controls.SetChildIndex(this.txtFilterName, 0);
      this.Controls.SetChildIndex(this.mainToolStrip, 0);
      this.Controls.SetChildIndex(this.customFiltersEditor, 0);
      this.Controls.SetChildIndex(this.grpBooleanOperator, 0);
      ((System.ComponentModel.ISupportInitialize)(this.queryRowBindingSource)).EndInit();
      this.grpBooleanOperator.ResumeLayout(false);
      this.grpBooleanOperator.PerformLayout();
      this.mainToolStrip.ResumeLayout(false);
      this.mainToolStrip.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
