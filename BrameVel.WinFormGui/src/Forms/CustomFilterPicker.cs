/*
 * A modal dialog that lists saved crawl filters in a grid and returns the one the user picks.
 * Callers pass the list and an optional preselected filter, and the form hands both to its
 * controller. The controller keeps them until the form loads, then pushes them back through
 * SetCustomFiltersInt, SelectedCustomFilter, ClearSelection and BtnOKEnabled. The OK button is
 * enabled only while a filter is selected. Choosing a filter directly in the grid closes the
 * dialog with OK, and the result is read from SelectedCustomFilter.
 */
#region Directives
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.WinFormGui.Images;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
#endregion // Directives

namespace BrameVel.WinFormGui.Forms
{
    #region CustomFilterPicker class
    public class CustomFilterPicker : Form, ICustomFilterPickerView
    {
        private CustomFilterPickerController controller;

        private Button btnOK;
        private Button btnCancel;
        private CustomFiltersGrid customFiltersGrid;
        private IContainer components = null;

        #region SetSelectedCustomFilter method

        /// <summary>
        /// Stored by the controller and applied only at load, so it must be called before the
        /// dialog is shown.
        /// </summary>
        public void SetSelectedCustomFilter(CustomFilter customFilter)
        {
            controller.SetSelectedCustomFilter(customFilter);
        }
        #endregion // SetSelectedCustomFilter method

        #region OnLoad method
        /// <summary>
        /// The base load runs first so the grid exists in its loaded state before the controller
        /// fills and selects it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.OnLoad();
        }
        #endregion // OnLoad method

        #region SelectedCustomFilter property

        public CustomFilter SelectedCustomFilter
        {
            get
            {
                // Reads from the grid, so after the dialog closes it reflects the user's final
                // choice rather than the value passed in.
                return customFiltersGrid.SelectedCustomFilter;
            }
            set
            {
                customFiltersGrid.SelectedCustomFilter = value;
            }
        }

        #endregion // SelectedCustomFilter property

        #region SelectedCustomFilterIndex property

        public int SelectedCustomFilterIndex
        {
            get { return customFiltersGrid.SelectedCustomFilterIndex; }
        }
        #endregion // SelectedCustomFilterIndex

        #region customFiltersGrid_CustomFilterSelected event handler

        /// <summary>
        /// Choosing a filter directly in the grid confirms the dialog without needing the OK
        /// button.
        /// </summary>
        private void customFiltersGrid_CustomFilterSelected(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion // customFiltersGrid_CustomFilterSelected event handler

        #region customFiltersGrid_CustomFilterSelectionChanged event handler

        private void customFiltersGrid_CustomFilterSelectionChanged(object sender, EventArgs e)
        {
            controller.CustomFilterSelectionChanged();
        }
        #endregion // customFiltersGrid_CustomFilterSelectionChanged event handler

        #region BtnOKEnabled property
        public bool BtnOKEnabled
        {
            set
            {
                btnOK.Enabled = value;
            }
        }
        #endregion // BtnOKEnabled property

        #region SetCustomFilters method

        /// <summary>
        /// Stores the list for the form's load. Calling it after the form has loaded does not
        /// refresh the grid.
        /// </summary>
        public void SetCustomFilters(IList<CustomFilter> customFilters)
        {
            controller.SetCustomFilters(customFilters);
        }



        #endregion // SetCustomFilters method

        #region SetCustomFiltersInt method

        /// <summary>
        /// Fills the grid directly. The controller calls it during load with the stored list.
        /// </summary>
        public void SetCustomFiltersInt(IList<CustomFilter> customFilters)
        {
            customFiltersGrid.SetCustomFilters(customFilters);
        }

        #endregion // SetCustomFiltersInt method

        #region ClearSelection method

        public void ClearSelection()
        {
            customFiltersGrid.ClearSelection();
        }
        #endregion // ClearSelection method

        #region Dispose method

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion // Dispose method

        #region InitializeComponent method

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomFilterPicker));
            btnOK = new Button();
            btnCancel = new Button();
            customFiltersGrid = new CustomFiltersGrid();
            SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.CausesValidation = false;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // customFiltersGrid
            // 
            resources.ApplyResources(customFiltersGrid, "customFiltersGrid");
            customFiltersGrid.Name = "customFiltersGrid";
            customFiltersGrid.SelectedCustomFilter = null;
            customFiltersGrid.CustomFilterSelected += customFiltersGrid_CustomFilterSelected;
            customFiltersGrid.CustomFilterSelectionChanged += customFiltersGrid_CustomFilterSelectionChanged;
            // 
            // CustomFilterPicker
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(customFiltersGrid);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Name = "CustomFilterPicker";
            ResumeLayout(false);
        }
        #endregion // InitializeComponent method

        #region Constructors
        #region Default constructor
        /// <summary>
        /// The controller is created before the controls exist. This works because its constructor
        /// only keeps the view reference and touches no control.
        /// </summary>
        public CustomFilterPicker()
        {
            controller = new CustomFilterPickerController(this);

            InitializeComponent();

            Icon = ImgResources.BrameVelChameleon;
        }
        #endregion // Default constructor
        #endregion // Constructors
    }
    #endregion // CustomFilterPicker class
}
