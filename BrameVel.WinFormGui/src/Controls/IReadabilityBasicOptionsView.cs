/*
 * Gives the readability controller indexed access to the language list, lets it select a language
 * through a write-only index, and reports XPath errors.
 */
namespace BrameVel.WinFormGui.Controls
{
    public interface IReadabilityBasicOptionsView
    {
        ReadabilityBasicOptionsController Controller { get; }

        int LanguageCount { get; }
        WinFormGui.Forms.Readability.LanguageItem GetLanguageItem(int idx);

        int SelectLanguageIndex { set; }

        void XPathErrorProvider(string text);
    }
}
