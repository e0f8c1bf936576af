using System;
using System.Globalization;
using System.Linq;

namespace BrameVel.BL.HRefLangStuff
{
    public class HrefLangAttributeParser
    {
        public const string xDefault = "x-default";

        private static char[] splitter = { '-' };

        public string AttributeValue
        {
            get;
            private set;
        }

        /// <summary>
        /// <see cref="https://support.google.com/webmasters/answer/189077?hl=en"/>
        /// <see cref="https://www.w3.org/International/questions/qa-html-language-declarations.en"/>
        /// </summary>
        public string LanguageCode2Letters
        {
            get;
            private set;
        }

        /// <summary>
        /// <see cref="https://www.w3.org/International/questions/qa-choosing-language-tags.en#extlang"/>
        /// </summary>
        public string LanguageCodeAndScript
        {
            get;
            private set;
        }

        public bool HasUnknownLanguageCode
        {
            get;
            set;
        }

        public HRefLangRegion Region
        {
            get;
            private set;
        }

        public string LanguageName
        {
            get;
            private set;
        }

        public bool HasErrors
        {
            get;
            private set;
        }

        public bool HasCountryCode
        {
            get;
            private set;
        }

        public bool HasUnknownCountryCode
        {
            get;
            private set;
        }

        public bool HasUnusualLanguageCountryPair
        {
            get;
            private set;
        }

        /// <summary>
        /// "x-default" in any case skips parsing, leaving every flag false and names null.
        /// </summary>
        public HrefLangAttributeParser(string hreflang)
        {
            this.AttributeValue = hreflang;

            if (string.Compare(hreflang, xDefault, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                this.Parse();
            }
        }

        /// <summary>
        /// Error checking is not completely robust. We assume
        /// that this code will be invoked over the hreflangs collected
        /// by crawler, not by the user.
        /// Checks only top2 level domain code.
        /// </summary>
        private void Parse()
        {
            // Split on '-' only; "zh-Hant-TW" gives three parts and anything with more sets
            // HasErrors, but parsing still continues.
            string[] parts = this.AttributeValue.Split(splitter);
            if (parts.Length > 3)
            {
                HasErrors = true;
            }

            // parts[0] always exists, possibly empty, because Split returns at least one element.
            string lang = parts[0];

            // A language code that is not two letters is flagged but still looked up.
            if (lang.Length != 2)
            {
                HasErrors = true;
            }

            // the language (there is also followed by a possible extended language subtag - see subsection 2.2.2 of RFC 5646 [RFC5646]). Use lowercase.
            LanguageCode2Letters = lang;
            // Overwritten below when a four-letter script follows.
            LanguageCodeAndScript = lang;

            // https://stackoverflow.com/questions/18060826/how-to-get-language-from-culture-code
            var language = GetCultureInfoSafe(lang);
            if (language != null)
            {
                HasUnknownLanguageCode = false;
                LanguageName = language.EnglishName;
            }
            else
            {
                HasUnknownLanguageCode = true;
                LanguageName = lang;
            }

            string script = null;
            string country = null;
            if (parts.Length > 1)
            {
                // there is a second sub-tags (script or country)
                string scriptOrCountry = parts[1];

                // its length == 4
                // https://www.w3.org/International/questions/qa-choosing-language-tags#extlang
                if (scriptOrCountry.Length == 4)
                {
                    // set Script
                    script = scriptOrCountry;
                }
                else if (scriptOrCountry.Length == 2)
                {
                    // Subtags of any length other than 2 or 4 are neither script nor country and
                    // are ignored.
                    country = scriptOrCountry;
                }

                // A third part is read only after a script; "en-US-x" ignores the "x".
                if (parts.Length > 2 && script != null)
                {
                    // there is also a third one
                    country = parts[2];
                }
            }

            // do we have a script?
            if (script != null)
            {
                // construct a new culture
                string langscript = lang + "-" + script;

                LanguageCodeAndScript = langscript;

                var langscriptCulture = GetCultureInfoSafe(langscript);
                if (langscriptCulture != null)
                {
                    LanguageName = langscriptCulture.EnglishName;
                }
                else
                {
                    // unknown langscript
                    HasUnknownLanguageCode = true;
                    // A known language with an unknown script still counts as an unknown language.
                    HasErrors = true;
                }

                // script cannot be unknown, because new culture is always upper cased                
            }

            // do we have a country
            if (country != null)
            {
                HasCountryCode = true;

                this.Region = HRefLangRegion.GetCountry(country);
                if (Region != null)
                {
                    // The country name is appended, e.g. "German (Switzerland)".
                    LanguageName = LanguageName + " (" + Region.CountryName + ")";

                    // The whole attribute is compared, so with a script it is "zh-Hant-TW".
                    string checkCultureName = this.AttributeValue;

                    var culture = Region.LocalCultures
                        .Where(x => string.Compare(x.Name, checkCultureName, StringComparison.InvariantCultureIgnoreCase) == 0)
                        .FirstOrDefault();

                    void TryGetLocalCultureLanguage()
                    {
                        // Only a script-qualified match replaces the name, keeping the country
                        // suffix otherwise.
                        if (culture != null && script != null)
                        {
                            LanguageName = culture.EnglishName;
                        }
                    }

                    TryGetLocalCultureLanguage();

                    // not found maybe because of scripts
                    if (culture == null && script != null)
                    {
                        // Retries without the script, e.g. "zh-TW", before flagging the pair as
                        // unusual.
                        checkCultureName = lang + "-" + country;

                        culture = Region.LocalCultures
                            .Where(x => string.Compare(x.Name, checkCultureName, StringComparison.InvariantCultureIgnoreCase) == 0)
                            .FirstOrDefault();
                    }

                    // The pair is judged only when the language itself was recognized.
                    if (culture == null && !HasUnknownLanguageCode)
                    {
                        // now we know the language and the country. But we don't know the script
                        HasUnusualLanguageCountryPair = true;
                    }
                }
                else
                {
                    HasUnknownCountryCode = true;
                    // now we know the language and the country, but the country code is incorrect
                }
            }
        }

        /// <summary>
        /// Returns null instead of throwing for invalid, unknown or placeholder cultures.
        /// </summary>
        private static CultureInfo GetCultureInfoSafe(string lang)
        {
            try
            {
                var langInfo = CultureInfo.GetCultureInfo(lang);

                // unknown language, language name is something like
                // Unknown Language (fur)
                if (langInfo.ThreeLetterISOLanguageName == "ZZZ" ||
                    langInfo.EnglishName.StartsWith("Unknown Language", StringComparison.InvariantCultureIgnoreCase))
                {
                    return null;
                }

                return langInfo;
            }
            catch (CultureNotFoundException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
