/*
 * Holds the three lists of URL parameters to ignore (session IDs, tags and user parameters) behind
 * the view interface that its controller drives. The controller fills each list through the Add,
 * Count and Get methods and then calls BindData to show them in the three grids. After that the
 * form changes the lists directly when the user adds or deletes entries, and sets the controller's
 * IsDirty flag so the options host knows there is something to save. Before any entry is added,
 * all three lists are checked for a duplicate, and only entries with IsUserParameter set can be
 * deleted.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using BrameVel.WinFormGui.Images;
using System.Drawing;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class IgnoreParametersForm : Form, IIgnoreParametersFormView, IOptionsForm
    {
        private IgnoreParametersFormController controller;
        public IgnoreParametersForm()
        {
            InitializeComponent();
            // The controller gets this form as its view, so InitializeComponent must run first:
            // the controller may touch the grids and lists through the view methods.
            this.controller = new IgnoreParametersFormController(this);
        }
        private void IgnoreParametersForm_Load(object sender, EventArgs e)
        {
            this.controller.OnLoad();
        }

        #region IIgnoreParametersFormView Members
        /// <summary>
        /// These lists are the single source of truth for the grids after BindData, so Insert and
        /// Remove on them update the display without touching grid rows.
        /// </summary>
        private BindingList<IgnoreParametersFormController.UrlParameterDescriptor> urlTags = new BindingList<IgnoreParametersFormController.UrlParameterDescriptor>();
        private BindingList<IgnoreParametersFormController.UrlParameterDescriptor> sessionIDs = new BindingList<IgnoreParametersFormController.UrlParameterDescriptor>();
        private BindingList<IgnoreParametersFormController.UrlParameterDescriptor> userParameters = new BindingList<IgnoreParametersFormController.UrlParameterDescriptor>();

        public void AddSessionID(IgnoreParametersFormController.UrlParameterDescriptor sessionID)
        {
            sessionIDs.Add(sessionID);
        }
        public int CountSessionIDs()
        {
            return sessionIDs.Count;
        }
        public IgnoreParametersFormController.UrlParameterDescriptor GetSessionID(int index)
        {
            return sessionIDs[index];
        }

        public void AddUrlTag(IgnoreParametersFormController.UrlParameterDescriptor urlTag)
        {
            urlTags.Add(urlTag);
        }        
        public int CountUrlTags()
        {
            return urlTags.Count;
        }
        public IgnoreParametersFormController.UrlParameterDescriptor GetUrlTag(int index)
        {
            return urlTags[index];
        }

        public void AddUserParameter(IgnoreParametersFormController.UrlParameterDescriptor userParameter)
        {
            userParameters.Add(userParameter);
        }
        public int CountUserParameters()
        {
            return userParameters.Count;
        }
        public IgnoreParametersFormController.UrlParameterDescriptor GetUserParameter(int index)
        {
            return userParameters[index];
        }

        /// <summary>
        /// The controller calls this once it has added every item. The grids then show and edit
        /// these same list instances.
        /// </summary>
        public void BindData()
        {
            this.dgvDefaultSessionIDs.DataSource = sessionIDs;
            this.dgvDefaultTags.DataSource = urlTags;
            this.dgvMisc.DataSource = userParameters;
        }
        #endregion

        #region IOptionsForm Members

        /// <summary>
        /// The form keeps no dirty state of its own. Add and delete handlers write to the
        /// controller's flag, and this only reads it back.
        /// </summary>
        public bool IsDirty
        {
            get { return this.controller.IsDirty; }
        }

        public void UpdateState(AppState appState)
        {
            this.controller.UpdateState(appState);
        }

        #endregion

        private void TxtNewTagTextChanged(object sender, EventArgs e)
        {
            TxtTextChanged(sender, e, txtNewTag, btnNewTag);
        }

        private void TxtNewSessionIDTextChanged(object sender, EventArgs e)
        {
            TxtTextChanged(sender, e, txtAddNewSessionID, btnAddNewSessionID);
        }

        private void TxtAddNewMiscTextChanged(object sender, EventArgs e)
        {
            TxtTextChanged(sender, e, txtAddNewMisc, btnAddNewMisc);
        }

        /// <summary>
        /// Shared by all three text boxes. Any edit hides the duplicate warning, and the Add button
        /// is enabled for any non-empty text, even spaces only, which BtnAddNewClick later ignores.
        /// </summary>
        private void TxtTextChanged(object sender, EventArgs e, TextBox textbox, Button button)
        {
            button.Enabled = textbox.Text.Length > 0;
            errorProvider.Clear();
        }

        private void BtnNewTagClick(object sender, EventArgs e)
        {            
            BtnAddNewClick(txtNewTag, urlTags);
        }

        private void BtnAddNewSessionIDClick(object sender, EventArgs e)
        {
            BtnAddNewClick(txtAddNewSessionID, sessionIDs);
        }

        private void BtnAddNewMiscClick(object sender, EventArgs e)
        {
            BtnAddNewClick(txtAddNewMisc, userParameters);
        }

        /// <summary>
        /// The text is encoded before the lookup, so the duplicate check compares encoded forms;
        /// "my param" becomes "my%20param". The lists are searched in a fixed order (misc, session
        /// IDs, tags), and the first hit names that tab in the error. A new entry goes only into
        /// workingList, the list of the tab whose button was pressed.
        /// </summary>
        private void BtnAddNewClick(TextBox textbox, BindingList<IgnoreParametersFormController.UrlParameterDescriptor> workingList)
        {
            String text = textbox.Text;
            // Whitespace-only input returns here without an error icon and without clearing the
            // box.
            if (text == null || text.Trim().Length == 0)
            {
                return;
            }

            IgnoreParametersFormController.UrlParameterDescriptor urlParameter = new IgnoreParametersFormController.UrlParameterDescriptor(HttpUtility.UrlPathEncode(text), true);
            // Contains relies on the descriptor's equality, so what counts as a duplicate depends
            // on how UrlParameterDescriptor compares.
            if (userParameters.Contains(urlParameter))
            {
                string msg = string.Format(CultureInfo.CurrentCulture, Strings.ParameterAlreadyPresent, this.tabMiscellaneous.Text);
                // A negative padding draws the error icon over the right edge of the text box
                // instead of beside it.
                errorProvider.SetIconPadding(textbox, -20);
                errorProvider.SetError(textbox, msg);
            }
            else if (sessionIDs.Contains(urlParameter))
            {
                string msg = string.Format(CultureInfo.CurrentCulture, Strings.ParameterAlreadyPresent, this.tabSessionIDs.Text);
                errorProvider.SetIconPadding(textbox, -20);
                errorProvider.SetError(textbox, msg);
            }
            else if (urlTags.Contains(urlParameter))
            {
                string msg = string.Format(CultureInfo.CurrentCulture, Strings.ParameterAlreadyPresent, this.tabTagParameters.Text);
                errorProvider.SetIconPadding(textbox, -20);
                errorProvider.SetError(textbox, msg);
            }
            else
            {
                // Inserting at index 0 puts the new entry at the top of the bound grid.
                workingList.Insert(0, urlParameter);
                textbox.Clear();
                controller.IsDirty = true;
            }
            // Focus returns to the box in every branch, so the user can fix a duplicate or type
            // the next entry straight away.
            textbox.Focus();
        }

        private void ParametersContextMenuStripOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuOpening(sender, e, this.dgvMisc, this.deleteParameterToolStripMenuItem);
        }

        private void SessionIDsContextMenuStripOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuOpening(sender, e, this.dgvDefaultSessionIDs, this.deleteSessionIdToolStripMenuItem);
        }

        private void TagsContextMenuStripOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuOpening(sender, e, this.dgvDefaultTags, this.deleteTagToolStripMenuItem);
        }

        private void DeleteParameterToolStripMenuItemClick(object sender, EventArgs e)
        {
            DeleteToolStripMenuItemClick(sender, e, this.dgvMisc, deleteParameterToolStripMenuItem, userParameters);
            controller.IsDirty = true;
        }

        private void DeleteTagToolStripMenuItemClick(object sender, EventArgs e)
        {
            DeleteToolStripMenuItemClick(sender, e, this.dgvDefaultTags, deleteTagToolStripMenuItem, urlTags);
            controller.IsDirty = true;
        }

        private void DeleteSessionIdToolStripMenuItemClick(object sender, EventArgs e)
        {
            DeleteToolStripMenuItemClick(sender, e, this.dgvDefaultSessionIDs, deleteSessionIdToolStripMenuItem, sessionIDs);
            controller.IsDirty = true;
        }

        /// <summary>
        /// This acts on the grid's CurrentRow, which DgvCellMouseDown moves to the right-clicked
        /// row before the menu opens. If there is no row or no bound descriptor, the menu item is
        /// disabled and nothing is removed.
        /// </summary>
        private static void DeleteToolStripMenuItemClick(object sender, EventArgs e, DataGridView dgv, ToolStripMenuItem toolStripMenuItem, BindingList<IgnoreParametersFormController.UrlParameterDescriptor> workingList)
        {
            DataGridViewRow row = dgv.CurrentRow;
            if (row == null)
            {
                toolStripMenuItem.Enabled = false;
                return;
            }
            // DataBoundItem is the list element behind the row. Removing it from workingList
            // through the BindingList also drops the row from the grid.
            IgnoreParametersFormController.UrlParameterDescriptor parameter = row.DataBoundItem as IgnoreParametersFormController.UrlParameterDescriptor;
            if (parameter == null)
            {
                toolStripMenuItem.Enabled = false;
                return;
            }
            workingList.Remove(parameter);
        }

        /// <summary>
        /// Attached to the session ID and tag grids only; dgvMisc has no handler for this, so its
        /// rows are never shaded.
        /// </summary>
        private void DgvCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells report a negative index and have no bound row, so they are skipped.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;
            if (dgv == null)
            {
                return;
            }
            IgnoreParametersFormController.UrlParameterDescriptor parameter = dgv.Rows[e.RowIndex].DataBoundItem as IgnoreParametersFormController.UrlParameterDescriptor;
            if (parameter == null)
            {
                return;
            }
            // Entries without IsUserParameter are shaded dark grey; the same flag blocks their
            // deletion in ContextMenuOpening.
            if (!parameter.IsUserParameter)
            {
                e.CellStyle.BackColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// A right click does not move the current cell by itself. Setting it here makes the
        /// context menu and delete handler act on the clicked row, not on the row that was selected
        /// before.
        /// </summary>
        private void DgvCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv == null)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                // Clicks on headers give -1 for the row or column and leave the current cell as it
                // was.
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    dgv.CurrentCell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                }
            }
        }

        /// <summary>
        /// Runs before the menu shows and decides its state from the current row. An empty grid or
        /// an unbound row disables delete.
        /// </summary>
        private static void ContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e, DataGridView dgv, ToolStripMenuItem toolStripMenuItem)
        {
            DataGridViewRow row = dgv.CurrentRow;
            if (row == null)
            {
                toolStripMenuItem.Enabled = false;
                return;
            }
            IgnoreParametersFormController.UrlParameterDescriptor parameter = row.DataBoundItem as IgnoreParametersFormController.UrlParameterDescriptor;
            if (parameter == null)
            {
                toolStripMenuItem.Enabled = false;
                return;
            }
            // Only user-added entries can be deleted; built-in ones get a disabled menu item.
            toolStripMenuItem.Enabled = parameter.IsUserParameter;
        }
    }
}
