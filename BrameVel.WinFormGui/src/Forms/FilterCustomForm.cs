/*
 * Provides the view side of the custom-filter panel. It owns the toolbar, name box, AND/OR radio
 * pair and conditions editor, forwards each user action to a FilterCustomFormController, and
 * implements the view methods that controller calls back. EnableDisableButtons reads the
 * controller's selected filter, dirty flag and edition mediator directly to set the toolbar.
 * BindCustomFilterToUI shows one filter by data-binding its name and operator. Edits call
 * SetDirty(true) unless ProcessEvents is false. The saved filters live in a BindingList that the
 * controller assigns, changes through AddFilter, RemoveFilter and SetCustomFilter, and passes to
 * the picker dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Drawing;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using SystemColors = System.Drawing.SystemColors;

namespace BrameVel.WinFormGui.Forms
{
	public partial class FilterCustomForm : TabFormView, IFilterCustomFormView, ICloseView
	{
		private FilterCustomFormController controller;

		/// <summary>
		/// Property names used as data-binding strings, taken once from lambda expressions instead
		/// of being written as literals.
		/// </summary>
		private static readonly string textboxTextPropertyName;
		private static readonly string radiobuttonCheckedPropertyName;
		private static readonly string customFilterNamePropertyName;
		private static readonly string customFilterDescriptionPropertyName;
		private static readonly string customFilterIsAndPropertyName;
		private static readonly string customFilterIsOrPropertyName;

		/// <summary>
		/// Assigned through the CustomFilters setter and shared with the picker dialog; it is null
		/// until that setter runs.
		/// </summary>
		private BindingList<CustomFilter> customFilters;

		/// <summary>
		/// Guard that is false while the code itself changes controls, so those changes are not
		/// counted as user edits. It starts false and is only set true in OnLoad, so nothing done
		/// during construction marks the filter dirty.
		/// </summary>
		public bool ProcessEvents { get; set; }

		static FilterCustomForm()
		{
			TextBox txt = null;
			textboxTextPropertyName = ObjectTrait.ExtractPropertyName(txt,
				() => txt.Text);

			RadioButton rb = null;
			radiobuttonCheckedPropertyName = ObjectTrait.ExtractPropertyName(rb,
				() => rb.Checked);

			CustomFilter cf = null;
			customFilterNamePropertyName = ObjectTrait.ExtractPropertyName(cf,
				() => cf.Name);
			customFilterDescriptionPropertyName = ObjectTrait.ExtractPropertyName(cf,
				() => cf.Description);
			customFilterIsAndPropertyName =
				ObjectTrait.ExtractPropertyName(cf, () => cf.IsAnd);
			customFilterIsOrPropertyName =
				ObjectTrait.ExtractPropertyName(cf, () => cf.IsOr);
		}

		public FilterCustomForm()
		{
			this.InitializeComponent();
			// Changes in the conditions editor mark the filter dirty through
			// customFiltersEditor_CustomFilterChanged.
			this.customFiltersEditor.Controller.CustomFilterChanged +=
				new EventHandler<EventArgs>(this.customFiltersEditor_CustomFilterChanged);

			this.controller = new FilterCustomFormController(this);

			this.Controller = this.controller;

			// Runs the edition-change handler once, with null arguments, while ProcessEvents is
			// still false; any control changes it causes are not counted as edits.
			this.controller.Instance_EditionChanged(this, null);

			// These extra click handlers call the controller's VSSHELP_ methods, alongside any
			// designer-wired handlers for the same controls.
			this.tsNewDropDownButton.Click += (_sender, _e) => this.controller.VSSHELP_NewDropDownButton_Click(); // VSSHELP
			this.lblFilterName.Click += (_sender, _e) => this.controller.VSSHELP_FilterName_Click(); // VSSHELP
			this.txtFilterName.Click += (_sender, _e) => this.controller.VSSHELP_FilterName_Click(); // VSSHELP
			this.grpBooleanOperator.Click += (_sender, _e) => this.controller.VSSHELP_BooleanOperator_Click(); // VSSHELP
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			this.ProcessEvents = true;
		}

		/// <summary>
		/// With a filter selected, the dirty flag flips the toolbar. While dirty, Discard is
		/// enabled, Save is enabled if the edition allows, and New and Load are disabled. When
		/// clean it is the reverse. Delete depends only on the edition. With no filter, only New
		/// (once the stored filters were read), and Load if allowed, are enabled.
		/// </summary>
		public void EnableDisableButtons()
		{
			if (this.controller.selectedCustomFilter != null)
			{
				this.tsDiscardChangesButton.Enabled = this.controller.isDirty;
				this.tsNewDropDownButton.Enabled = !this.controller.isDirty;
				this.tsLoadButton.Enabled = (!this.controller.isDirty) && (this.controller.editionMediator.CanLoadCustomFilters);
				this.tsDeleteButton.Enabled = this.controller.editionMediator.CanDeleteCustomFilters;
				this.tsSaveButton.Enabled = this.controller.isDirty&&this.controller.editionMediator.CanSaveCustomFilters;

				EnableDisableApplyButton(true);
			}
			else
			{
				this.tsDiscardChangesButton.Enabled = false;
				this.tsNewDropDownButton.Enabled = this.customFilters != null;
				this.tsLoadButton.Enabled = this.controller.editionMediator.CanLoadCustomFilters;
				this.tsDeleteButton.Enabled = false;
				this.tsSaveButton.Enabled = false;

				EnableDisableApplyButton(false);
			}
		}

		/// <summary>
		/// Enabling Apply also gives it the theme's action colour; disabling it returns it to the
		/// standard control colour.
		/// </summary>
		private void EnableDisableApplyButton(bool enabled)
		{
			var color = enabled ? ThemeManager.CurrentTheme.ActionButton2 : SystemColors.Control;
			this.mainToolStrip.SetToolStripItemBackColor(this.tsApplyFilterButton,
				color);

			this.mainToolStrip.SetToolStripItemEnabled(this.tsApplyFilterButton,
				enabled);
		}

		private void rbAnd_CheckedChanged(object sender, EventArgs e)
		{
			// This runs before the guard check, so it also fires for changes the code makes
			// itself.
			this.controller.VSSHELP_BooleanOperator_Click(); // VSSHELP

			if (!this.ProcessEvents) return;

			// The guard stops the partner button's CheckedChanged from re-entering here when its
			// Checked value is set next.
			this.ProcessEvents = false;

			// Keeps the two buttons exclusive even when bindings set them one at a time, then
			// marks the filter dirty once.
			this.rbOr.Checked = !this.rbAnd.Checked;

			this.ProcessEvents = true;
			this.controller.SetDirty(true);
		}

		private void rbOr_CheckedChanged(object sender, EventArgs e)
		{
			this.controller.VSSHELP_BooleanOperator_Click(); // VSSHELP

			if (!this.ProcessEvents) return;

			this.ProcessEvents = false;

			// Mirror of rbAnd_CheckedChanged: rbAnd is set to the opposite of rbOr while the guard
			// is off.
			this.rbAnd.Checked = !this.rbOr.Checked;

			this.ProcessEvents = true;
			this.controller.SetDirty(true);
		}

		private void btnApplyFilter_Click(object sender, EventArgs e)
		{
			this.controller.VSSHELP_ApplyFilterButton_Click(); // VSSHELP
			this.controller.ApplyFilter();
		}

		private void btnSaveFilter_Click(object sender, EventArgs e)
		{
			this.controller.VSSHELP_SaveButton_Click(); // VSSHELP
			this.controller.SaveFilter();
		}

		/// <summary>
		/// Turns ProcessEvents off for the whole rebind, so values pushed in by the bindings do not
		/// mark the filter dirty.
		/// </summary>
		public void BindCustomFilterToUI(CustomFilter customFilter)
		{
			this.ProcessEvents = false;

			// Mono's Clear leaves a binding subscribed to its control's validation, so it would still
			// write into the filter shown before: it is told never to write first.
			if (Type.GetType("Mono.Runtime") != null)
				foreach (Control control in new Control[] { this.txtFilterName, this.rbAnd, this.rbOr })
					foreach (Binding binding in control.DataBindings)
						binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
			// Old bindings must be removed first; adding a second binding for the same control
			// property throws.
			this.txtFilterName.DataBindings.Clear();
			this.rbAnd.DataBindings.Clear();
			this.rbOr.DataBindings.Clear();

			if (customFilter != null)
			{
				this.txtFilterName.Enabled = true;
				this.customFiltersEditor.Enabled = true;
				this.rbAnd.Enabled = true;
				this.rbOr.Enabled = true;

				// With OnValidation, the CustomFilter's Name, IsAnd and IsOr are only updated when
				// the control validates, for example when focus leaves it or ValidateForm runs,
				// not on every keystroke.
				this.txtFilterName.DataBindings.Add(
					FilterCustomForm.textboxTextPropertyName,
					customFilter,
					FilterCustomForm.customFilterNamePropertyName,
					false,
					DataSourceUpdateMode.OnValidation);

				this.customFiltersEditor.BindIt(customFilter);

				this.rbAnd.DataBindings.Add(
					FilterCustomForm.radiobuttonCheckedPropertyName,
					customFilter,
					FilterCustomForm.customFilterIsAndPropertyName, false,
					DataSourceUpdateMode.OnValidation);

				this.rbOr.DataBindings.Add(
					FilterCustomForm.radiobuttonCheckedPropertyName,
					customFilter,
					FilterCustomForm.customFilterIsOrPropertyName, false,
					DataSourceUpdateMode.OnValidation);
			}
			else
			{
				// With no filter the controls are blanked, AND is reset as the default, and the
				// controls are disabled; ProcessEvents is still off, so none of this marks the
				// form dirty.
				this.txtFilterName.Text = string.Empty;
				this.customFiltersEditor.BindIt(null);
				this.rbAnd.Checked = true;

				this.txtFilterName.Enabled = false;
				this.customFiltersEditor.Enabled = false;
				this.rbAnd.Enabled = false;
				this.rbOr.Enabled = false;
			}

			this.ProcessEvents = true;
		}

		private void btnNewFilter_Click(object sender, EventArgs e)
		{
			this.controller.NewFilter();
		}

		private void newFilterFromExistingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.controller.NewFilterFromExistingToolStripMenuItem();
		}

		private void btnLoadFilter_Click(object sender, EventArgs e)
		{
			this.controller.VSSHELP_LoadButton_Click(); // VSSHELP
			this.controller.LoadFilter();
		}

		private void btnDeleteFilter_Click(object sender, EventArgs e)
		{
			this.controller.VSSHELP_DeleteButton_Click(); // VSSHELP
			this.controller.DeleteFilter();
		}

		private void btnUndo_Click(object sender, EventArgs e)
		{
			this.controller.VSSHELP_DiscardChangesButton_Click(); // VSSHELP
			this.controller.Undo();
		}

		private void txtFilterName_TextChanged(object sender, EventArgs e)
		{
			// Runs before the guard check, so any text change clears the name error, including
			// changes made by the code.
			this.errorProvider.Clear();

			if (!this.ProcessEvents)
				return;

			this.controller.SetDirty(true);
		}

		private void customFiltersEditor_CustomFilterChanged(object sender, EventArgs e)
		{
			if (!this.ProcessEvents)
				return;

			this.controller.SetDirty(true);
		}

		#region IFilterCustomFormView Members

		public override bool CanSurvivePrjChange
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns true and fills both out values only when the user confirms with OK and the
		/// dialog's index differs from the starting value of -1; Cancel leaves null and -1 and
		/// returns false.
		/// </summary>
		public bool ShowCustomFilterPicker(
			out CustomFilter selectedCustomFilter,
			out int selectedCustomFilterIndex)
		{
			bool filterChanged = false;

			selectedCustomFilter = null;
			selectedCustomFilterIndex = -1;


			using (CustomFilterPicker dlg = new CustomFilterPicker())
			{
				dlg.SetCustomFilters(this.customFilters);
				if (this.controller.selectedCustomFilter != null)
					dlg.SetSelectedCustomFilter(this.controller.selectedCustomFilter);


				DialogResult dr = dlg.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					// The index was set to -1 above, so this returns false only when the dialog
					// reports an index of -1.
					if (selectedCustomFilterIndex == dlg.SelectedCustomFilterIndex)
						return false;

					selectedCustomFilter = dlg.SelectedCustomFilter;
					selectedCustomFilterIndex = dlg.SelectedCustomFilterIndex;
					filterChanged = true;
				}
			}

			return filterChanged;
		}

		#region IFilterFormView Members

		public void RemoveFilter(CustomFilter filter)
		{
			this.customFilters.Remove(filter);
		}

		public void AddFilter(CustomFilter filter)
		{
			this.customFilters.Add(filter);
		}

		public IList CustomFilters
		{
			get
			{
				return this.customFilters;
			}
			set
			{
				// The cast throws InvalidCastException unless the value is a
				// BindingList<CustomFilter>.
				this.customFilters = (BindingList<CustomFilter>)value;
			}
		}

		public int FiltersCount()
		{
			return this.customFilters.Count;
		}

		public string FormText
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		public void ShowMessageBoxError(string message, string title)
		{
			TheApp.Instance.ShowMessageBox(() =>
				MessageBox.Show(this, message, title, MessageBoxButtons.OK,
				MessageBoxIcon.Error));
		}

		public void ShowMessageBoxWarning(string message, string title)
		{
			TheApp.Instance.ShowMessageBox(() =>
				MessageBox.Show(this, message, title, MessageBoxButtons.OK,
				MessageBoxIcon.Warning));
		}

		/// <summary>
		/// Maps Yes to true and No to false. Cancel, or any other result including None if the
		/// delegate never ran, gives null.
		/// </summary>
		public bool? ShowShowMessageBoxYesNoCancel(string message, string title)
		{
			DialogResult dialogResult = DialogResult.None;
			TheApp.Instance.ShowMessageBox(() => dialogResult =
				MessageBox.Show(this, message, title,
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button1));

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

		public void SetTxtFilterNameErrorProvider(string message)
		{
			// A padding of -20 draws the error icon over the text box's edge instead of beside it.
			this.errorProvider.SetIconPadding(this.txtFilterName, -20);
			this.errorProvider.SetError(this.txtFilterName, message);
		}

		public void ValidateForm()
		{
			// Forces validation, so pending OnValidation bindings copy the name and operator into
			// the CustomFilter before the controller reads it. Mono's Validate does nothing; its
			// ValidateChildren validates.
			if (Type.GetType("Mono.Runtime") != null) this.ValidateChildren(); else this.Validate();
		}

		public string ApplyFilterButtonText
		{
			get
			{
				return this.tsApplyFilterButton.Text;
			}
		}

		#endregion

		public void SetCustomFilter(int idx, CustomFilter filter)
		{
			// Replacing an item in the BindingList raises its change event, so bound lists such as
			// the picker see the new filter.
			this.customFilters[idx] = filter;
		}

		#region IFilterFormView Members


		public CustomFiltersEditorController GetcustomFiltersEditorController()
		{
			return this.customFiltersEditor.Controller;
		}


		#endregion

		#region IBaseView Members

		public void CloseForm()
		{
		}

		public void DisposeForm()
		{
		}

		public bool IsFormDisposed
		{
			get { return this.IsDisposed; }
		}

		#endregion
		#endregion

		#region Disposable Members

		public bool IsSomethingDisposed()
		{
			return false;
		}

		#endregion

		/// <summary>
		/// Along with the designer components, this detaches controller.Instance_EditionChanged
		/// from the application-wide EditionChanged event. A new delegate with the same target and
		/// method matches an existing subscription, so it is removed and the app object stops
		/// referencing this controller.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				TheApp.Instance.EditionChanged -=
					new EventHandler<ItemEventArgs<IEditionMediator>>(
						this.controller.Instance_EditionChanged);
			}
			base.Dispose(disposing);
		}
	}
}
