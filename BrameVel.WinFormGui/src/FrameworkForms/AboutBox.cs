/*
 * The About window: product, edition and version, this machine's signature, copyright and web
 * site, the licence data of a paid edition, and the licence agreement and credits. AboutBoxController
 * fills it in; its buttons check for updates or offer the professional edition, each closing the
 * window first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms
{
    /// <summary>
    /// AboutBoxController fills the window only through the write-only IAboutBoxView members below.
    /// Apart from the controller reference, the form keeps no state of its own besides its
    /// controls.
    /// </summary>
    public class AboutBox : Form, IAboutBoxView
    {
        /// <summary>
        /// This field is not readonly because the Controller setter can replace it. OnFormClosed
        /// and the link and button handlers all call whichever controller is stored when they run.
        /// </summary>
        private AboutBoxController controller;
        private readonly PictureBox picLogo = new PictureBox();
        private readonly TableLayoutPanel tblInfo = new TableLayoutPanel();
        private readonly Label lblProductName = new Label();
        private readonly Label lblEdition = new Label();
        private readonly Label lblVersion = new Label();
        private readonly Label lblHwSignature = new Label();
        private readonly Label lblCopyright = new Label();
        private readonly LinkLabel lnkWebSite = new LinkLabel();
        private readonly Label lblValidUntilCaption = new Label();
        private readonly Label lblValidUntil = new Label();
        private readonly Label lblLicenseeCaption = new Label();
        private readonly Label lblLicensee = new Label();
        private readonly Label lblSerialNumberCaption = new Label();
        private readonly Label lblSerialNumber = new Label();
        private readonly TabControl tabTexts = new TabControl();
        private readonly RichTextBox rtbEula = new RichTextBox();
        private readonly RichTextBox rtbCredits = new RichTextBox();
        private readonly Button btnCheckForUpdates = new Button();
        private readonly Button btnGetProfessionalEdition = new Button();
        private readonly Button btnOk = new Button();

        public AboutBox()
        {
            // The controls are built first, so every control exists by the time the controller
            // receives this view. The handlers wired in InitializeComponent read the field only
            // when clicked, and by then it has been set.
            InitializeComponent();
            controller = new AboutBoxController(this);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The controller cleans up before the base class raises the FormClosed event.
            controller.DisposeForm();
            base.OnFormClosed(e);
        }

        #region IAboutBoxView

        public IController Controller
        {
            get { return controller; }
            // Any IController that is not an AboutBoxController makes this cast throw
            // InvalidCastException. A null value is accepted and simply stored.
            set { controller = (AboutBoxController)value; }
        }

        public string FormTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// The "Version " prefix is added here, so the controller passes only the number; for
        /// example "3.2" is shown as "Version 3.2".
        /// </summary>
        public string VersionText { set { lblVersion.Text = "Version " + value; } }
        public string HwSignatureText { set { lblHwSignature.Text = value; } }
        public string CopyrightText { set { lblCopyright.Text = value; } }
        public string WebSiteText { set { lnkWebSite.Text = value; } }
        public string TbEulaRtf { set { SetRtf(rtbEula, value); } }
        public string TbCreditsRtf { set { SetRtf(rtbCredits, value); } }
        public string EditionText { set { lblEdition.Text = value; } }
        public string ProductNameText { set { lblProductName.Text = value; } }
        public string ValidUntilText { set { lblValidUntil.Text = value; } }
        public string LicenseeText { set { lblLicensee.Text = value; } }
        public string SerialNumberText { set { lblSerialNumber.Text = value; } }
        /// <summary>
        /// Each caption and its value label are shown or hidden through separate properties, so
        /// hiding a whole licence line takes both setters.
        /// </summary>
        public bool LicenseeLabelVisible { set { lblLicenseeCaption.Visible = value; } }
        public bool LicenseeTextVisible { set { lblLicensee.Visible = value; } }
        public bool ValidUntilLabelVisible { set { lblValidUntilCaption.Visible = value; } }
        public bool ValidUntilTextVisible { set { lblValidUntil.Visible = value; } }
        public bool SerialNumberLabelVisible { set { lblSerialNumberCaption.Visible = value; } }
        public bool SerialNumberTextVisible { set { lblSerialNumber.Visible = value; } }
        public bool GetProfessionalEditionButtonVisible { set { btnGetProfessionalEdition.Visible = value; } }

        public void SetCommunityLogo()
        {
            picLogo.Image = Properties.Resources.BrameVel_Logo_600x300;
        }

        public void SetProfessionalLogo()
        {
            picLogo.Image = Properties.Resources.BrameVel_Logo_600x300;
        }

        #endregion

        /// <summary>
        /// Texts that are not RTF are shown as plain text.
        /// </summary>
        private static void SetRtf(RichTextBox box, string text)
        {
            // Only text that begins with exactly {\rtf, compared ordinally, goes to the Rtf
            // property. Anything else becomes plain text, and null becomes an empty box.
            if (text != null && text.StartsWith(@"{\rtf", StringComparison.Ordinal))
                box.Rtf = text;
            else
                box.Text = text ?? string.Empty;
        }

        /// <summary>
        /// Builds a fixed 560×520 pixel layout: logo at top left, info table at top right, and the
        /// License and Credits tabs below. The buttons sit in one bottom row. The website link
        /// passes this window's handle to the controller. Both extra buttons call the controller
        /// and then close the form. OK is both the accept and the cancel button, so Enter and
        /// Escape close the window with DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "About {0}";
            Icon = ImgResources.BrameVelChameleon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 520);

            picLogo.SetBounds(12, 12, 240, 120);
            picLogo.SizeMode = PictureBoxSizeMode.Zoom;

            tblInfo.SetBounds(264, 12, 284, 200);
            tblInfo.ColumnCount = 2;
            tblInfo.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tblInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            lblProductName.Font = new Font(Font, FontStyle.Bold);
            lblValidUntilCaption.Text = "Valid until:";
            lblLicenseeCaption.Text = "Licensee:";
            lblSerialNumberCaption.Text = "Serial number:";
            AddRow(lblProductName, null);
            AddRow(lblEdition, null);
            AddRow(lblVersion, null);
            AddRow(lblHwSignature, null);
            AddRow(lblCopyright, null);
            AddRow(lnkWebSite, null);
            AddRow(lblValidUntilCaption, lblValidUntil);
            AddRow(lblLicenseeCaption, lblLicensee);
            AddRow(lblSerialNumberCaption, lblSerialNumber);
            lnkWebSite.LinkClicked += (sender, e) => controller.BrowseWebSite(Handle);

            tabTexts.SetBounds(12, 220, 536, 250);
            tabTexts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            AddTextPage("License", rtbEula);
            AddTextPage("Credits", rtbCredits);

            btnCheckForUpdates.Text = Strings.CheckForUpdates;
            btnCheckForUpdates.SetBounds(12, 482, 160, 26);
            btnCheckForUpdates.Click += (sender, e) => { controller.CheckForUpdates(); Close(); };
            btnGetProfessionalEdition.Text = "Get the Professional edition";
            btnGetProfessionalEdition.SetBounds(180, 482, 200, 26);
            btnGetProfessionalEdition.Click += (sender, e) => { controller.GetProfessionalEdition(); Close(); };
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.SetBounds(468, 482, 80, 26);
            AcceptButton = btnOk;
            CancelButton = btnOk;

            Controls.AddRange(new Control[] { picLogo, tblInfo, tabTexts, btnCheckForUpdates, btnGetProfessionalEdition, btnOk });
            ResumeLayout(false);
        }

        /// <summary>
        /// Adds one table row per call: RowCount is read and then incremented, so the first call
        /// fills row 0. A row with no second control spans both columns. Otherwise the first
        /// control goes into the auto-sized column 0 and the second into column 1, which takes the
        /// remaining width.
        /// </summary>
        private void AddRow(Control first, Control second)
        {
            first.AutoSize = true;
            int row = tblInfo.RowCount++;
            if (second == null)
            {
                tblInfo.Controls.Add(first, 0, row);
                tblInfo.SetColumnSpan(first, 2);
            }
            else
            {
                second.AutoSize = true;
                tblInfo.Controls.Add(first, 0, row);
                tblInfo.Controls.Add(second, 1, row);
            }
        }

        /// <summary>
        /// Each box fills its own read-only tab page and keeps the normal window background. Pages
        /// appear in call order, so License comes before Credits.
        /// </summary>
        private void AddTextPage(string title, RichTextBox box)
        {
            box.Dock = DockStyle.Fill;
            box.ReadOnly = true;
            box.BackColor = SystemColors.Window;
            var page = new TabPage(title);
            page.Controls.Add(box);
            tabTexts.TabPages.Add(page);
        }
    }
}
