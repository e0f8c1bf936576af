/*
 * Collects up to five start addresses with optional session names and hands them to
 * CrawlMultiFormController, which holds all the checking and job-building logic. The form only
 * exposes its controls through the ICrawlMultiFormView members, indexed by row position 0 to 4.
 * When OK is clicked the controller builds the job list, and the dialog closes with OK only if
 * that succeeds. Each address box also shows an inline error icon when the user leaves it holding
 * text that does not parse as an address.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using BrameVel.Spider;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.EditionMediators;

namespace BrameVel.WinFormGui.Forms
{
    public partial class CrawlMultiForm : Form, Forms.ICrawlMultiFormView
    {
        CrawlMultiFormController controller;


        //Por UI
        AddressUIRow[] cmbAddresses;

        public CrawlMultiForm()
        {
            InitializeComponent();

            // Built after InitializeComponent so the controls exist, and before the controller,
            // because the controller's constructor calls FillCombos, which walks this array.
            cmbAddresses = new AddressUIRow[] {
                new AddressUIRow(this.cmbAddress01, this.txtSessionName01),
                new AddressUIRow(this.cmbAddress02, this.txtSessionName02),
                new AddressUIRow(this.cmbAddress03, this.txtSessionName03),
                new AddressUIRow(this.cmbAddress04, this.txtSessionName04),
                new AddressUIRow(this.cmbAddress05, this.txtSessionName05),
            };

            controller = new CrawlMultiFormController(this);

            ThemeManager.SetActionButtomTheme(this.btnOK, ThemeManager.CurrentTheme.ActionButton);

        }

        /// <summary>
        /// Pairs one address combo with its session-name box so the view members can address a
        /// whole row by index.
        /// </summary>
        private class AddressUIRow
        {
            private ComboBox comboAddress { get; set; }
            private TextBox textBoxName { get; set; }


            public AddressUIRow(ComboBox comboAddress, TextBox textBoxName)
            {
                this.comboAddress = comboAddress;
                this.textBoxName = textBoxName;
            }

            /// <summary>
            /// Parsed again from the current combo text on every read, so it is null whenever the
            /// box is empty or holds an unparseable address.
            /// </summary>
            public Uri BaseUri
            {
                get
                {
                    return UrlHelper.GetUriFromAddressString(this.comboAddress.Text);
                }
            }

            public string SessionName
            {
                get
                {
                    return this.textBoxName.Text;
                }
            }

            /// <summary>
            /// A blank or whitespace-only row is not an error, only an empty row that the
            /// controller skips; text that fails to parse is an error.
            /// </summary>
            public bool HasUrlErrors
            {
                get
                {
                    return this.BaseUri == null && !String.IsNullOrEmpty(this.comboAddress.Text.Trim());
                }
            }

            public void FillCombo(string[] arrStr)
            {
                this.comboAddress.Items.AddRange(arrStr);
            }
        }

        /// <summary>
        /// Null until a Crawl call has succeeded, and then one entry per non-empty row.
        /// </summary>
        public List<CrawlingSessionParameters> Result
        {
            get { return this.controller.Result; }
        }

        /// <summary>
        /// The OK button's DialogResult is already OK, so the form would close anyway; on failure
        /// ShowMessageBox resets DialogResult to None and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.controller.Crawl())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Only sets or clears the error icon and never sets e.Cancel, so focus can still leave a
        /// bad box; the real gate is the controller's check on OK.
        /// </summary>
        private void cmbAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ComboBox comboAddress = sender as ComboBox;

            // Guard for validation firing before the row array exists; it just clears the icon.
            if (this.cmbAddresses == null)
            {
                this.errorProvider.SetError(comboAddress, null);
                return;
            }

            string url = comboAddress.Text;

            if (String.IsNullOrEmpty(url.Trim()))
            {
                this.errorProvider.SetError(comboAddress, null);
                return;
            }

            Uri baseUri = UrlHelper.GetUriFromAddressString(url);

            if (baseUri == null)
            {
                this.errorProvider.SetError(comboAddress, Strings.ValidationMessageInvalidUrl);
                return;
            }
            else
                this.errorProvider.SetError(comboAddress, null);
        }


        private void lnkCrawlOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.controller.CrawlOptions_LinkClicked();
        }

        private void SetLinkOptionsText()
        {
            this.controller.SetLinkOptionsText();
        }

        #region ICrawlMultiFormView Members

        public void FillCombos(string[] arrStr)
        {
            foreach (AddressUIRow row in this.cmbAddresses)
                row.FillCombo(arrStr);
        }


        public int GetAddressesCount()
        {
            return cmbAddresses.Length;
        }

        public Uri GetBaseUri(int pos)
        {
            return this.cmbAddresses[pos].BaseUri;
        }

        public bool GetHasUrlErrors(int pos)
        {
            return this.cmbAddresses[pos].HasUrlErrors;
        }

        public string GetSessionName(int pos)
        {
            return this.cmbAddresses[pos].SessionName;
        }

        /// <summary>
        /// pnlMiddle holds the depth, page-limit and thread pickers; their values are still read
        /// when the panel is hidden.
        /// </summary>
        public bool OptionsVisible
        {
            get
            {
                return this.pnlMiddle.Visible;
            }
            set
            {
                this.pnlMiddle.Visible = value;
            }
        }

        public decimal MaxThreadsMaximum
        {
            set
            {
                this.nudMaxThreads.Maximum = value;
            }
        }
        public decimal MaxThreadsValue
        {
            get
            {
                return this.nudMaxThreads.Value;
            }
            set
            {
                this.nudMaxThreads.Value = value;
            }
        }

        public decimal MaxCrawlDepthValue
        {
            get
            {
                return this.nudMaxCrawlDepth.Value;
            }
        }

        public decimal MaxUrlNumberValue
        {
            get
            {
                return this.nudMaxUrlNumber.Value;
            }
        }

        public void ShowMessageBox(string message, string title)
        {
            // para resolver el ciclo de mensajes
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error));
            // Undoes the OK result set by btnOK, so a failed check leaves the dialog open for
            // correction.
            this.DialogResult = DialogResult.None;
        }


        public string CrawlOptionsText
        {
            set { this.lnkCrawlOptions.Text = value; }
        }
        #endregion

    }
}
