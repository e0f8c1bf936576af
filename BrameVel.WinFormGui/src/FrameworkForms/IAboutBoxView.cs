/*
 * Write-only setters let a controller fill the about box's version, licence and legal text and
 * choose the edition logo. Each licence field has separate label and text visibility setters, so
 * hiding a field takes both.
 */
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public interface IAboutBoxView : Forms.IView
    {
        /// <summary>
        /// The title is the only member that can also be read back.
        /// </summary>
        string FormTitle { get; set; }
        string VersionText { set; }
        string HwSignatureText { set; }
        string CopyrightText { set; }
        string WebSiteText { set; }
        string TbEulaRtf { set; }
        string TbCreditsRtf { set; }
        string EditionText { set; }
        string ProductNameText { set; }
        string ValidUntilText { set; }
        string LicenseeText { set; }
        string SerialNumberText { set; }
        bool LicenseeLabelVisible { set; }
        bool LicenseeTextVisible { set; }
        bool ValidUntilLabelVisible { set; }
        bool ValidUntilTextVisible { set; }
        bool SerialNumberLabelVisible { set; }
        bool SerialNumberTextVisible { set; }
        bool GetProfessionalEditionButtonVisible { set; }
        void SetCommunityLogo();
        void SetProfessionalLogo();
    }
}
