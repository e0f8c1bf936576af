/*
 * Turns one hreflang value into language, script and country parts and records names and error
 * flags in properties that the constructor fills once. Parse splits on hyphens, resolves the
 * language and any script through GetCultureInfoSafe, then resolves the country through
 * HRefLangRegion and checks the value against that country's LocalCultures. A value equal to
 * x-default, in any case, is not parsed and leaves every property but AttributeValue at its
 * default.
 */
using System;
using System.Linq;

namespace BrameVel.BL.HRefLangStuff
{
    public class HrefLangAttributeParser
    {
        public string AttributeValue { get; private set; }
        public string LanguageCode2Letters { get; private set; }
        public string LanguageCodeAndScript { get; private set; }
        public bool HasUnknownLanguageCode { get; set; }
        public HRefLangRegion Region { get; private set; }
        public string LanguageName { get; private set; }
        public bool HasErrors { get; private set; }
        public bool HasCountryCode { get; private set; }
        public bool HasUnknownCountryCode { get; private set; }
        public const string xDefault = "x-default";
        public bool HasUnusualLanguageCountryPair { get; private set; }
        
        public HrefLangAttributeParser(string hreflang)
        {
            AttributeValue = hreflang;
            if (string.Compare(hreflang, xDefault, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                Parse();
            }
        }

        private static char[] splitter = new char[] { '-' };
        private void Parse()
        {
            var parts = AttributeValue.Split(splitter);
            // Extra parts only flag an error; the first three are still read, though
            // AttributeValue, which is compared whole below, keeps them all.
            if (parts.Length > 3) HasErrors = true;

            var lang = parts[0];
            // A language part of another length is still looked up, and an unknown language on its
            // own does not set HasErrors.
            if (lang.Length != 2) HasErrors = true;
            LanguageCode2Letters = lang;
            LanguageCodeAndScript = lang;
            var langInfo = GetCultureInfoSafe(lang);
            if (langInfo != null)
            {
                HasUnknownLanguageCode = false;
                LanguageName = langInfo.EnglishName;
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
                var part1 = parts[1];
                // A second part of any other length, such as three characters, becomes neither
                // script nor country and flags nothing.
                if (part1.Length == 4) // script?
                {
                    script = part1;
                }
                else if (part1.Length == 2) // country code?
                {
                    country = part1;
                }
                
                // So zh-Hant-TW gives script Hant and country TW whatever the length of TW, while
                // the x in en-US-x is ignored.
                if (parts.Length > 2 && script != null)// we have 4 letters part. assume it is a script
                {
                    country = parts[2];
                }
            }

            if (script != null)
            {
                var tmp = lang + "-" + script;
                LanguageCodeAndScript = tmp;
                var langAndScriptInfo = GetCultureInfoSafe(tmp);
                if (langAndScriptInfo != null)
                {
                    LanguageName = langAndScriptInfo.EnglishName;
                }
                else
                {
                    HasUnknownLanguageCode = true;
                    HasErrors = true;
                }
            }

                

            if (country != null)
            {
                HasCountryCode = true; 

                Region = HRefLangRegion.GetCountry(country);
                if (Region != null)
                {

                    LanguageName = LanguageName + " (" + Region.CountryName + ")";
                    var checkCultureName = AttributeValue;
                    // A listed culture with the whole value as its name replaces LanguageName only
                    // when a script was given; otherwise the composed name, such as English
                    // (United States), stays.
                    var localCulture = Region.LocalCultures.FirstOrDefault(x => string.Compare(x.Name, checkCultureName, StringComparison.InvariantCultureIgnoreCase) == 0);
                    if (localCulture != null)
                        if (script != null)
                            LanguageName = localCulture.EnglishName;

                    // if script used try a local without extra script
                    if (localCulture == null && script != null)
                    {
                        checkCultureName = lang + "-" + country;
                        localCulture = Region.LocalCultures.FirstOrDefault(x => string.Compare(x.Name, checkCultureName, StringComparison.InvariantCultureIgnoreCase) == 0);
                    }

                    // For example de-US is marked unusual when the US list holds no culture named
                    // de-US, but only if de itself resolved.
                    if (localCulture == null && !HasUnknownLanguageCode)
                        HasUnusualLanguageCountryPair = true;
                    
                }
                else
                {
                    // An unknown country leaves Region null without setting HasErrors.
                    HasUnknownCountryCode = true;
                }

            }
        }

        /// <summary>
        /// Wrapper for system call that throws exception
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        private static System.Globalization.CultureInfo GetCultureInfoSafe(string lang)
        {
            // A library rejection, or a culture that the check below treats as unknown by its
            // three-letter name ZZZ or an English name starting with Unknown Language, ends as
            // null, so callers test only for null.
            try
            {
                var ret = System.Globalization.CultureInfo.GetCultureInfo(lang);
                if (ret.ThreeLetterISOLanguageName == "ZZZ" || ret.EnglishName.StartsWith("Unknown Language", StringComparison.InvariantCultureIgnoreCase)) return null;
                else return ret;
            }
            catch (System.Globalization.CultureNotFoundException)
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
