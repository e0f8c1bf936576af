/*
 * The language menu of the main window: one entry for English, the language of the built-in
 * texts, and one for each language the provider finds, each under its native name. Choosing an
 * entry checks it, sets ChosenCulture and raises LanguageChanged; without a provider the language
 * folders beside the program are listed.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.CultureSettings
{
    public class LanguageMenuItem : ToolStripMenuItem
    {
        private const string NeutralLanguage = "en";

        public event EventHandler LanguageChanged;

        public LanguageMenuItem(ILanguagesProvider provider)
        {
            provider = provider ?? new FSLanguagesProvider();
            Name = "miLanguage";
            string current = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            ChosenCulture = CultureInfo.GetCultureInfo(NeutralLanguage);

            var languages = new[] { NeutralLanguage }.Concat(provider.GetLanguages().Where(l => l != NeutralLanguage && provider.LanguageResourceExists(l)));
            foreach (string language in languages)
            {
                var item = new ToolStripMenuItem(provider.GetNativeLanguageName(language)) { Tag = CultureInfo.GetCultureInfo(language) };
                item.Click += LanguageItem_Click;
                DropDownItems.Add(item);
                if (language == current)
                {
                    item.Checked = true;
                    ChosenCulture = (CultureInfo)item.Tag;
                }
            }
            Text = ChosenCulture.TwoLetterISOLanguageName.ToUpperInvariant();
        }

        /// <summary>
        /// The culture of the checked entry.
        /// </summary>
        public CultureInfo ChosenCulture { get; private set; }

        private void LanguageItem_Click(object sender, EventArgs e)
        {
            var clicked = (ToolStripMenuItem)sender;
            foreach (ToolStripMenuItem item in DropDownItems)
            {
                item.Checked = item == clicked;
            }
            ChosenCulture = (CultureInfo)clicked.Tag;
            Text = ChosenCulture.TwoLetterISOLanguageName.ToUpperInvariant();
            var handler = LanguageChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
