/*
 * Lists the data grids that have saved layout customizations and lets the user reset them one at a
 * time. A GridCustomizationFormController, created in the constructor, drives the form through
 * IGridCustomizationFormView. On load it adds each customized Grid to a BindingList and binds that
 * list to the list box, then either shows a centered empty-list label or hides it. Selecting an
 * item enables the restore button, and clicking the button clears that grid's layout and removes
 * it from the list. The list box's Format handler shows a localized name for each Grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// The Grids Customizations Form.
    /// </summary>
    public partial class GridCustomizationForm : System.Windows.Forms.Form, IGridCustomizationFormView, IOptionsForm
    {
        /// <summary>
        /// Created before the BindingList, but its OnLoad fills that list only later, at Load, so
        /// both exist by the time it is needed.
        /// </summary>
        private GridCustomizationFormController controller;
        /// <summary>
        /// Holds the Grid items shown in the list box; once the list is bound, adding to or
        /// removing from it updates the list box.
        /// </summary>
        private BindingList<Grid> listBoxGridsCustomizationsDataSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridCustomizationForm"/> class.
        /// </summary>
        public GridCustomizationForm()
        {
            this.InitializeComponent();

            this.controller = new GridCustomizationFormController(this);

            // Constructed here but bound to the list box only when BindData runs during the
            // controller's OnLoad.
            this.listBoxGridsCustomizationsDataSource = new BindingList<Grid>();
        }

        /// <summary>
        /// Raises the <see cref="E:Load" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Unlike on the thresholds pages, base.OnLoad runs first, so Load event handlers run
            // before the list is filled and bound.
            base.OnLoad(e);

            this.controller.OnLoad();
        }

        #region Implementation of IGridCustomizationFormView

        /// <summary>
        /// Gets or sets a value indicating whether [label empty grids visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [label empty grids visible]; otherwise, <c>false</c>.
        /// </value>
        public bool LabelEmptyGridsVisible { 
            get { return this.lblEmptyGrids.Visible; }
            set { this.lblEmptyGrids.Visible = value; }
        }

        /// <summary>
        /// Adds the grid to the customizations grids list box
        /// </summary>
        /// <param name="grid">The grid object.</param>
        public void ListBoxGridsCustomizationsDataSourceAdd(Grid grid)
        {
            // Before BindData this only fills the list; after it, the list box shows the new item
            // as well.
            this.listBoxGridsCustomizationsDataSource.Add(grid);
        }

        /// <summary>
        /// Binds the data to the list box data source.
        /// </summary>
        public void BindData()
        {
            // Assigning the data source fills the list box, and each item's text then comes from
            // listBoxGridsCustomizations_Format.
            this.listBoxGridsCustomizations.DataSource = this.listBoxGridsCustomizationsDataSource;
        }

        /// <summary>
        /// Gets the count of the Grid items found in the customizations grids list box.
        /// </summary>
        /// <returns>The count of the Grid items found in the customizations grids list box.</returns>
        public int ListBoxGridsCustomizationsCount()
        {
            // Counts the binding list, which matches the list box's items once the list is bound.
            return this.listBoxGridsCustomizationsDataSource.Count;
        }

        /// <summary>
        /// Gets the grid object of the customizations grids list box for the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The grid object on the specified index.</returns>
        public Grid GetListBoxGridsCustomizationsGrid(int index)
        {
            // Indexes the binding list directly, so an index outside 0 to Count-1 throws as with
            // any list.
            return this.listBoxGridsCustomizationsDataSource[index];
        }

        /// <summary>
        /// Gets the selected item from the customizations grids list box.
        /// </summary>
        /// <returns>The <see cref="Grid"/> object selected in the list box.</returns>
        public Grid GetListBoxGridsCustomizationsSelectedItem()
        {
            // The as cast gives null when nothing is selected, and the controller does nothing in
            // that case.
            return this.listBoxGridsCustomizations.SelectedItem as Grid;
        }

        /// <summary>
        /// Removes the specified grid from the customizations grids list box data source.
        /// </summary>
        /// <param name="grid">The grid object to remove.</param>
        /// <returns>A value indicating whether the grid object has been succesfully removed.</returns>
        public bool ListBoxGridsCustomizationsDataSourceRemove(Grid grid)
        {
            // Removing from the bound list also drops the row from the list box; the result is
            // false if the grid was not in the list.
            return this.listBoxGridsCustomizationsDataSource.Remove(grid);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the restore default button is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the restore default button is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool ButtonRestoreDefaultEnabled
        {
            // Disabled on load when the list is empty, and enabled once a grid is selected.
            get { return this.btnRestoreDefault.Enabled; }
            set { this.btnRestoreDefault.Enabled = value; }
        }

        /// <summary>
        /// Centers X coordinate of the "no customizations" label on the list box (grids customizations) which is empty.
        /// </summary>
        public void CenterXNoCustomizationsLabel()
        {
            // Takes half of the width the list box has beyond the label's width; for example, a
            // list 300 wide and a label 120 wide give x = 90. Only X changes, and Y is kept.
            int xValue = (this.listBoxGridsCustomizations.Width - this.lblEmptyGrids.Width) / 2;

            this.lblEmptyGrids.Location = new Point(xValue, this.lblEmptyGrids.Location.Y);
        }

        #endregion

        #region Implementation of IOptionsForm

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public bool IsDirty
        {
            // Forwards to the controller, whose IsDirty always returns true.
            get { return this.controller.IsDirty; }
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        /// <param name="appState">State of the _app.</param>
        public void UpdateState(AppState appState)
        {
            // Forwards to the controller, which rebuilds the grid customizations from this state.
            this.controller.UpdateState(appState);
        }

        #endregion

        #region Events

        private void btnRestoreDefault_Click(object sender, EventArgs e)
        {
            // Clears the selected grid's layout at once; the app state is rewritten only when
            // UpdateState runs.
            this.controller.RestoreDefault();
        }

        private void listBoxGridsCustomizations_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting any grid enables the restore button; clearing the selection leaves the
            // button as it is.
            this.controller.ListBoxGridsCustomizations_SelectedIndexChanged();
        }

        private void listBoxGridsCustomizations_Format(object sender, System.Windows.Forms.ListControlConvertEventArgs e)
        {
            // Only conversions to string are replaced; any other desired type keeps the default
            // value.
            if (e.DesiredType != typeof(string))
                return;

            Grid grid = e.Value as Grid;

            if (grid == null)
                return;

            // GridName is used as a resource key, and ResourceManager.GetString returns null when
            // no string exists for that key.
            e.Value = Strings.ResourceManager.GetString(grid.GridName);
        }

        private void listBoxGridsCustomizations_SizeChanged(object sender, EventArgs e)
        {
            // SizeChanged can fire while the form is still being built, before the constructor
            // assigns the controller; this check skips those calls.
            if (this.controller != null)
            {
                this.controller.ListBoxGridsCustomizations_SizeChanged();
            }
        }

        #endregion
    }

    partial class GridCustomizationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only base.Dispose does any work.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridCustomizationForm));
            this.btnRestoreDefault = new System.Windows.Forms.Button();
            this.listBoxGridsCustomizations = new System.Windows.Forms.ListBox();
            this.lblEmptyGrids = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnRestoreDefault
            // 
            resources.ApplyResources(this.btnRestoreDefault, "btnRestoreDefault");
            this.btnRestoreDefault.Name = "btnRestoreDefault";
            this.btnRestoreDefault.UseVisualStyleBackColor = true;
            this.btnRestoreDefault.Click += new System.EventHandler(this.btnRestoreDefault_Click);
            // 
            // listBoxGridsCustomizations
            // 
            resources.ApplyResources(this.listBoxGridsCustomizations, "listBoxGridsCustomizations");
            this.listBoxGridsCustomizations.FormattingEnabled = true;
            this.listBoxGridsCustomizations.Name = "listBoxGridsCustomizations";
            this.listBoxGridsCustomizations.SelectedIndexChanged += new System.EventHandler(this.listBoxGridsCustomizations_SelectedIndexChanged);
            this.listBoxGridsCustomizations.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.listBoxGridsCustomizations_Format);
            this.listBoxGridsCustomizations.SizeChanged += new System.EventHandler(this.listBoxGridsCustomizations_SizeChanged);
            // 
            // lblEmptyGrids
            // 
            resources.ApplyResources(this.lblEmptyGrids, "lblEmptyGrids");
            this.lblEmptyGrids.BackColor = Color.White;
            this.lblEmptyGrids.Name = "lblEmptyGrids";
            // 
            // GridCustomizationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblEmptyGrids);
            this.Controls.Add(this.listBoxGridsCustomizations);
            this.Controls.Add(this.btnRestoreDefault);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GridCustomizationForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnRestoreDefault;
        private System.Windows.Forms.ListBox listBoxGridsCustomizations;
        /// <summary>
        /// Added to Controls before the list box, so it sits in front of it; it is shown only when
        /// no grid has customizations.
        /// </summary>
        private System.Windows.Forms.Label lblEmptyGrids;
    }
}
