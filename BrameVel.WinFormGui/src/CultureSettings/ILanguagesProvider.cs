/*
 * Lists the available UI languages, reports the current one, checks whether a language has
 * resources and gives each language's native display name.
 */
namespace BrameVel.WinFormGui.CultureSettings
{
    public interface ILanguagesProvider
    {
        string[] GetLanguages();
        string GetCurrentLanguage();
        bool LanguageResourceExists(string language);
        string GetNativeLanguageName(string language);
    }
}
