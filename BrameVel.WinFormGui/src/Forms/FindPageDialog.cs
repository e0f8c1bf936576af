/*
 * Asks what to look for in the pages of a session (the text, where to look, whether case
 * matters) and runs the search through FindPageDialogController. The search runs on a worker
 * thread while a progress bar shows; its result comes back through
 * FinalizeGetFilteredListException, which closes the dialog with OK, or reports the error and
 * lets the user search again. Cancel or Stop ends a running search.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using BrameVel.BL.SearchStuff;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public partial class FindPageDialog : Form, IFindPageDialogView
    {
        private readonly FindPageDialogController controller;
        private volatile bool didUserCancel;

        public FindPageDialog()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
            // Built after InitializeComponent: the controller takes the progress bar's controller.
            controller = new FindPageDialogController(this);
        }

        public FindPageDialogController Controller
        {
            get { return controller; }
        }

        public bool DidUserCancel
        {
            get { return didUserCancel; }
        }

        private void btnFindAll_Click(object sender, EventArgs e)
        {
            errorProvider.Clear();
            didUserCancel = false;
            controller.DoFindAll();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            didUserCancel = true;
            controller.Stop();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void splitProgress_Stopped(object sender, EventArgs e)
        {
            didUserCancel = true;
            controller.Stop();
            splitProgress.Visible = false;
            SetControlsEnabled(true);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
                didUserCancel = true;
            controller.FormClosing();
        }

        public SearchPageCriteria GetSearchPageCriteria()
        {
            return new SearchPageCriteria
            {
                FindWhat = txtFindWhat.Text,
                InUrl = chkInUrl.Checked,
                InTitle = chkInTitle.Checked,
                InDescription = chkInDescription.Checked,
                InHtml = chkInHtml.Checked,
                InPageText = chkInPageText.Checked,
                MatchCase = chkMatchCase.Checked,
            };
        }

        public void SetErrorFindWhat(string error)
        {
            errorProvider.SetError(txtFindWhat, error);
        }

        public void SetErrorFindOptions(string error)
        {
            errorProvider.SetError(grpFindIn, error);
        }

        public ISplitProgressView GetSplitProgress()
        {
            return splitProgress;
        }

        public void ProgressBarShow()
        {
            splitProgress.Visible = true;
        }

        /// <summary>
        /// Called from the search thread as well, so the work is moved to the UI thread.
        /// </summary>
        public void SetControlsEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(SetControlsEnabled), enabled);
                return;
            }
            txtFindWhat.Enabled = grpFindIn.Enabled = chkMatchCase.Enabled = btnFindAll.Enabled = enabled;
        }

        public void FinalizeGetFilteredListException(List<CrawledPage> filteredList, Exception occurredExc)
        {
            if (InvokeRequired)
            {
                if (!IsDisposed)
                    BeginInvoke(new Action<List<CrawledPage>, Exception>(FinalizeGetFilteredListException), filteredList, occurredExc);
                return;
            }
            splitProgress.Visible = false;
            if (occurredExc != null || filteredList == null)
            {
                SetControlsEnabled(true);
                string message = occurredExc != null ? occurredExc.Message : string.Empty;
                MessageBox.Show(this, string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, message),
                    Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            controller.ResultList = filteredList;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
