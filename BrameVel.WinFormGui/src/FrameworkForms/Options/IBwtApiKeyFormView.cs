/*
 * Lets an options panel read and write the Bing API key and focus its box.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IBwtApiKeyFormView
    {
        string BingApiKeyText { get; set; }

        void SetTxtBingApiKeyAsActiveControl();
        bool IsDesignMode { get; }

    }
}
