using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;

namespace BrameVel.WinFormGui.CultureSettings
{
    /// <summary>
    /// Languages come from folder names beside the entry program, so adding or removing such a
    /// folder changes the list without a rebuild.
    /// </summary>
    public class FSLanguagesProvider : ILanguagesProvider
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
        /// Binds to the LanguagesProviderTrait extension method, as this class has no
        /// GetNativeLanguageName of its own.
        /// </summary>
        string ILanguagesProvider.GetNativeLanguageName(string language)
        {
            return this.GetNativeLanguageName(language);
        }

        /// <summary>
        /// Retrieves languages supported by application. It relies on assembly location
        /// and on culture directories defined below the app directory.
        /// </summary>
        /// <returns>Array with two-letters language IDs.</returns>
        public string[] GetLanguages()
        {
            // Uses the entry assembly, so the folder scanned depends on which executable started
            // the process.
            string assemblyFile = Assembly.GetEntryAssembly().Location;
            DirectoryInfo appDirectory = new DirectoryInfo(assemblyFile).Parent;
            List<string> cultures = new List<string>();
            foreach (var d in appDirectory.GetDirectories())
            {
                // Any two-character folder counts; regional folders such as "pt-BR" are skipped.
                if (d.Name.Length == 2)
                {
                    // Lowercased so "DE" and "de" both yield "de".
                    cultures.Add(d.Name.ToLowerInvariant());
                }
            }
            // Order follows GetDirectories; the array is empty when no such folder exists.
            return cultures.ToArray();
        }

        /// <summary>
        /// Retrieves currunt thread user interface language.
        /// </summary>
        /// <returns>Two-letters current language ID.</returns>
        public string GetCurrentLanguage()
        {
            return Thread.CurrentThread.CurrentUICulture.Name;
        }

        /// <summary>
        /// Checks whether resource exists for given given language. It relies on assembly location
        /// and on culture directories defined below the app directory, so it will 
        /// always return true when <paramref name="language"/> is one of resulted by GetLanguages()
        /// method.
        /// </summary>
        /// <param name="language">Two-letters language ID</param>
        /// <returns>True, if resource for language exists and can be loaded.</returns>
        public bool LanguageResourceExists(string language)
        {
            // No check is made; the result is true for any argument.
            return true;
        }
    }
}
