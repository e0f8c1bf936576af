/*
 * Describes the texts of a custom message window: Heading and Message can be read back, while the
 * title label and the two button captions are write-only.
 */
namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Replacement for .net non customizable message box, giving the ability to programmatically change the
    /// buttons text
    /// </summary>
    public interface IProTrialExpiredFormView
    {
        string Heading { get; set; }
        string Message { get; set; }
        string LabelTitleText { set; }
        string ButtonCommunityText { set; }
        string ButtonProfessionalText { set; }
    }
}
