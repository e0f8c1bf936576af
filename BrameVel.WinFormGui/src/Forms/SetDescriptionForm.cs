/*
 * Edits how a CSV export of backlinks is read: the field separator, the header row, the column
 * that holds the addresses (by name or by position) and whether the addresses carry their
 * protocol. On OK, CsvDescriptor holds an edited copy of the descriptor passed in, and
 * KnownProvidersList the known formats with that copy in place of the format of the same name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.BL.UrlImport;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Forms
{
    public partial class SetDescriptionForm : Form
    {
        private static readonly char[] separators = { ',', ';', '\t', '|' };

        public SetDescriptionForm()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
        }

        public LinksCsvDescriptor CsvDescriptor { get; set; }

        /// <summary>
        /// The file being imported; shown only.
        /// </summary>
        public string FilePath { get; set; }

        public List<LinksCsvDescriptor> KnownProvidersList { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LinksCsvDescriptor descriptor = CsvDescriptor ?? new LinksCsvDescriptor();
            txtFilePath.Text = FilePath;
            txtName.Text = descriptor.Name;
            int separator = Array.IndexOf(separators, descriptor.FieldSeparator);
            cmbSeparator.SelectedIndex = separator < 0 ? 0 : separator;
            nudHeaderRow.Value = Math.Max(nudHeaderRow.Minimum, Math.Min(nudHeaderRow.Maximum, descriptor.HeaderRowIndex));
            txtUrlFieldName.Text = descriptor.UrlFieldName;
            nudUrlFieldIndex.Value = Math.Max(nudUrlFieldIndex.Minimum, Math.Min(nudUrlFieldIndex.Maximum, descriptor.UrlFieldIndex));
            chkHasUrlProtocol.Checked = descriptor.HasUrlProtocol;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            LinksCsvDescriptor old = CsvDescriptor ?? new LinksCsvDescriptor();
            var edited = new LinksCsvDescriptor
            {
                Name = old.Name,
                Extension = old.Extension,
                FieldSeparator = separators[cmbSeparator.SelectedIndex],
                HeaderRowIndex = (int)nudHeaderRow.Value,
                UrlFieldName = string.IsNullOrWhiteSpace(txtUrlFieldName.Text) ? null : txtUrlFieldName.Text.Trim(),
                UrlFieldIndex = (int)nudUrlFieldIndex.Value,
                HasUrlProtocol = chkHasUrlProtocol.Checked,
            };

            List<LinksCsvDescriptor> known = LinksCsvDescriptor.GetKnownProviders();
            int index = known.FindIndex(d => d.Name == edited.Name);
            if (index >= 0)
                known[index] = edited;
            else
                known.Add(edited);

            CsvDescriptor = edited;
            KnownProvidersList = known;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
