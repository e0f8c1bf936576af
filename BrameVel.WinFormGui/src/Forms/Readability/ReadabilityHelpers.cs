/*
 * Helper types for the readability form: language entries for a picker, a fixed catch-all language
 * entry, event data that pairs a crawled page with its readability item, and an index search over
 * path-filter syntax arrays.
 */
using System;
using System.Linq;
using BrameVel.BL;
using BrameVel.BL.Readability;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Forms.Readability;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

using BrameVel.WinFormGui.Controls;




namespace BrameVel.WinFormGui.Forms.Readability
{
    using Resources = BrameVel.WinFormGui.Resources.Strings;

    public class LanguageItem
    {
        public LanguageItem() { }
        /// <summary>
        /// GetCultureInfo throws for a name it does not recognise, so callers must pass a valid
        /// culture name.
        /// </summary>
        public LanguageItem(string code)
        {
            var ci = System.Globalization.CultureInfo.GetCultureInfo(code);
            TwoLetterISOLanguageName = ci.TwoLetterISOLanguageName;
            string nativeName = ci.NativeName;
            //  capitalize first letter
            if (!string.IsNullOrEmpty(nativeName))
            {
                // Only the first character is upper-cased, with invariant rules, and the rest is
                // kept as is; for example "español" becomes "Español".
                nativeName = char.ToUpperInvariant(nativeName[0]) + nativeName.Substring(1);
            }

            NativeName = nativeName;
        }

        public virtual  string TwoLetterISOLanguageName { get; set; }
        public virtual string NativeName { get; set; }
    }


    public class OtherLanguageItem : LanguageItem
    {
        public OtherLanguageItem() { }
        /// <summary>
        /// The setter discards any value, so this entry always reports "xx" however it is
        /// initialised.
        /// </summary>
        public override string TwoLetterISOLanguageName
        {
            get
            {
                return "xx";
            }
            set
            {

            }
        }
        /// <summary>
        /// The name always comes from the localized resource string, and assignments are ignored.
        /// </summary>
        public override string NativeName
        {
            get
            {
                return Resources.ReadSuggestionsOtherLanguages;
            }
            set
            {

            }
        }
    }

    public class ReadabilityPageItemEventArgs : CrawledPageEventArgs
    {
        public ReadabilityItem Item { get; private set; }
        /// <summary>
        /// The page goes to the base event args and the readability item is kept alongside it.
        /// </summary>
        public ReadabilityPageItemEventArgs(CrawledPage page, ReadabilityItem item)
            : base(page, null)
        {
            this.Item = item;
        }
    }


    public static class Extensions
    {
        /// <summary>
        /// Linear scan that returns the first matching position, or -1 if there is none; for
        /// [Regex, Wildcards] and Wildcards it returns 1.
        /// </summary>
        public static int IndexOf(this PathFilterSyntaxType[] @this, PathFilterSyntaxType val)
        {
            int rv = -1;
            for (int i = 0; i < @this.Count(); i++)
            {
                if (@this[i] == val)
                {
                    rv = i;
                    break;
                }
            }

            return rv;
        }

    }

}
