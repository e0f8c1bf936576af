/*
 * Builds the language list for the combo box from an ILanguagesProvider, keeping only languages
 * whose resources exist. Each language gets a flag image path, its native name and its culture
 * name.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BrameVel.WinFormGui.CultureSettings;

namespace BrameVel.Bootstrapper
{
    public class SupportedLanguages : List<SupportedLanguage>
    {
        public SupportedLanguages(ILanguagesProvider langProvider)
        {

            // Languages without resources are filtered out, so the list may be shorter than
            // GetLanguages and may be empty.
            foreach (var lang in langProvider.GetLanguages().Where(lang => langProvider.LanguageResourceExists(lang)))
            {
                // Invariant upper-casing keeps the file name the same in every culture: "de"
                // becomes "DE", giving "../Resources/FlagLangDE.png".
                var upperCode = lang.ToUpper(CultureInfo.InvariantCulture);

                Add(new SupportedLanguage
                {
                    FlagImageSource = string.Format("../Resources/FlagLang{0}.png", upperCode),
                    LanguageName = langProvider.GetNativeLanguageName(lang),
                    CultureName = lang
                });
            }
        }
    }

    public class SupportedLanguage
    {
        public string FlagImageSource { get; set; }

        public string LanguageName { get; set; }

        public string CultureName { get; set; }
    }
}
