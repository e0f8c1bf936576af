/*
 * The about box: product name, edition, version, hardware signature, copyright and web site,
 * the licence rows of a paid edition, and the licence and credits texts. AboutBoxController fills
 * it through IAboutBoxView; the buttons and the web-site link call back into the controller, and
 * closing the form lets the controller drop its edition-changed subscription.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public partial class AboutBox : Form, IAboutBoxView, IView
    {
        private AboutBoxController controller;

        public AboutBox()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
        }

        public IController Controller
        {
            get { return controller; }
            set { controller = (AboutBoxController)value; }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (controller != null)
                controller.DisposeForm();
        }

        private void lnkWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            controller.BrowseWebSite(Handle);
        }

        private void btnCheckForUpdates_Click(object sender, EventArgs e)
        {
            controller.CheckForUpdates();
            Close();
        }

        private void btnGetProfessionalEdition_Click(object sender, EventArgs e)
        {
            controller.GetProfessionalEdition();
            Close();
        }

        public string FormTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public string VersionText { set { lblVersionValue.Text = value; } }
        public string HwSignatureText { set { txtHwSignature.Text = value; } }
        public string CopyrightText { set { lblCopyright.Text = value; } }
        public string WebSiteText { set { lnkWebSite.Text = value; } }
        public string TbEulaRtf { set { tbEula.Rtf = value; } }
        public string TbCreditsRtf { set { tbCredits.Rtf = value; } }
        public string EditionText { set { lblEdition.Text = value; } }
        public string ProductNameText { set { lblProductName.Text = value; } }
        public string ValidUntilText { set { lblValidUntilValue.Text = value; } }
        public string LicenseeText { set { lblLicenseeValue.Text = value; } }
        public string SerialNumberText { set { lblSerialNumberValue.Text = value; } }
        public bool LicenseeLabelVisible { set { lblLicensee.Visible = value; } }
        public bool LicenseeTextVisible { set { lblLicenseeValue.Visible = value; } }
        public bool ValidUntilLabelVisible { set { lblValidUntil.Visible = value; } }
        public bool ValidUntilTextVisible { set { lblValidUntilValue.Visible = value; } }
        public bool SerialNumberLabelVisible { set { lblSerialNumber.Visible = value; } }
        public bool SerialNumberTextVisible { set { lblSerialNumberValue.Visible = value; } }
        public bool GetProfessionalEditionButtonVisible { set { btnGetProfessionalEdition.Visible = value; } }

        /// <summary>
        /// The resources hold one product logo, so both editions show it; the edition label tells
        /// them apart.
        /// </summary>
        public void SetCommunityLogo()
        {
            pictureLogo.Image = Properties.Resources.BrameVel_Logo_600x300;
        }

        public void SetProfessionalLogo()
        {
            pictureLogo.Image = Properties.Resources.BrameVel_Logo_600x300;
        }
    }
}
