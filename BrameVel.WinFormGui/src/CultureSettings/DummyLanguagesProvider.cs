using System;

namespace BrameVel.WinFormGui.CultureSettings
{
    /// <summary>
    /// Fixed language set with no file or resource lookup; this list and the check in
    /// LanguageResourceExists must name the same codes.
    /// </summary>
    public class DummyLanguagesProvider : ILanguagesProvider
    {
        string[] ILanguagesProvider.GetLanguages()
        {
            return this.GetLanguages();
        }

        string ILanguagesProvider.GetCurrentLanguage()
        {
            return this.GetCurrentLanguage();
        }

        bool ILanguagesProvider.LanguageResourceExists(string language)
        {
            return this.LanguageResourceExists(language);
        }

        /// <summary>
        /// The class defines no GetNativeLanguageName of its own, so this call binds to the
        /// LanguagesProviderTrait extension method.
        /// </summary>
        string ILanguagesProvider.GetNativeLanguageName(string language)
        {
            return this.GetNativeLanguageName(language);
        }

        /// <summary>
        /// Retrieves languages supported by application.
        /// </summary>
        /// <returns>Array with two-letters language IDs.</returns>
        public string[] GetLanguages()
        {
            return new string[] { "de", "en", "es", "fr", "it", "pl", "ru" };
        }

        /// <summary>
        /// Retrieves currunt user interface language.
        /// </summary>
        /// <returns>Two-letters current language ID.</returns>
        public string GetCurrentLanguage()
        {
            // The name can carry a region, e.g. "en-US", so it need not equal an entry of
            // GetLanguages.
            return System.Globalization.CultureInfo.CurrentUICulture.Name;
        }

        /// <summary>
        /// Checks whether resource exists for given given language.
        /// </summary>
        /// <param name="language">Two-letters language ID</param>
        /// <returns>True, if resource for language exists and can be loaded.</returns>
        public bool LanguageResourceExists(string language)
        {
            return (language == "it" || 
                    language == "de" || 
                    language == "en" ||
                    language == "es" ||
                    language == "fr" ||
                    language == "pl" ||
                    language == "ru");
        }
    }
}
