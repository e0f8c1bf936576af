/*
 * Turns a language ID into its culture's native display name with the first letter capitalised,
 * and it serves any ILanguagesProvider as an extension method. An unknown or null ID makes
 * CultureInfo.GetCultureInfo throw rather than return.
 */
using System;
using System.Globalization;

namespace BrameVel.WinFormGui.CultureSettings
{
    /// <summary>
    /// Extension methods implementing ILanguagesProvider interface-based
    /// logic using the interface's abstract methods' implementations.
    /// </summary>
    internal static class LanguagesProviderTrait
    {
        public static string GetNativeLanguageName(this ILanguagesProvider @this, string language)
        {
            CultureInfo c = CultureInfo.GetCultureInfo(language);
            string culture = c.NativeName;
            if (!String.IsNullOrEmpty(culture))
            {
                // Only the first character is upper-cased with invariant rules, so "français"
                // becomes "Français" and the rest is kept as it is.
                culture = culture[0].ToString().
                    ToUpper(CultureInfo.InvariantCulture)[0] + culture.Substring(1);
            }
            return culture;
        }
    }
}
