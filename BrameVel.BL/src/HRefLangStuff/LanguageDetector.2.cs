/*
 * Guesses the language of a piece of text and returns its two-letter ISO 639-1 code, and
 * separately normalizes page titles by collapsing separator characters into single spaces. A
 * static constructor runs once, before the first use of any member. It loads an NTextCat ranked
 * identifier from a profile held as a string resource, then fills a case-insensitive table that
 * maps Wikipedia language codes to records of ISO codes and names. GetIsoLanguage sends the text
 * to the identifier, takes the first-ranked language, and looks its code up in that table,
 * returning null whenever a step yields nothing. CleanTitle uses neither the identifier nor the
 * table, only the shared separator array.
 */
using NTextCat;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace BrameVel.BL.HRefLangStuff
{
    public static class LanguageDetector
    {
        /// <summary>
        /// Created once by the static constructor and shared by every call to GetIsoLanguage; it is
        /// never reassigned afterwards.
        /// </summary>
        private static RankedLanguageIdentifier identifier;
        /// <summary>
        /// Keyed by Wikipedia language code and compared ignoring case, so "DE" and "de" find the
        /// same entry. More than one key can point at the same record, as "simple" does with "en".
        /// </summary>
        private static Dictionary<string, WikiLangDesc> wikiTo2Letters;
        /// <summary>
        /// Characters treated as word breaks in titles. The array is shared and only read, so
        /// changing its contents changes what CleanTitle splits on for all callers.
        /// </summary>
        private static char[] titleSeparators;

        /// <summary>
        /// Runs once per application domain before any member is used. If loading the profile or
        /// building the table throws, the type fails to initialize, and every later call to this
        /// class throws TypeInitializationException instead of returning null.
        /// </summary>
        static LanguageDetector()
        {
            // The last character is an en dash (U+2013), which is separate from the ASCII hyphen,
            // so titles using either dash style are split.
            titleSeparators = new[] { ' ', '-', '|', '–' };
            var factory = new RankedLanguageIdentifierFactory();
            var sw = new Stopwatch();
            sw.Start();
            // The profile is stored as a string resource, so it is encoded to UTF-8 bytes to give
            // Load a readable stream. The using block disposes the buffer once Load returns.
            using (var profileBuffer = new MemoryStream(Encoding.UTF8.GetBytes(Res.Wiki82_profile)))
            {
                identifier = factory.Load(profileBuffer);
            }

            sw.Stop();
            // Must run in the constructor as well: GetIsoLanguage reads both the identifier and
            // the table, and nothing else fills the table.
            BuildWikiTo2LettersDictionary();
        }

        /// <summary>
        /// returns ISO 639-1 code or null if can't guess
        /// </summary>
        public static string GetIsoLanguage(string text)
        {
            // Null, empty and whitespace-only text all return null without calling the identifier,
            // so callers get the same "can't guess" answer as for unknown languages.
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            // The identifier returns candidate languages paired with a score. Only the first pair
            // is used below, and the score itself is ignored.
            IEnumerable<Tuple<LanguageInfo, double>> languages = identifier.Identify(text);
            // The first element is taken as the best guess. If the identifier returns no
            // candidates, FirstOrDefault yields null, and the method falls through to return null.
            Tuple<LanguageInfo, double> mostCertainLanguage = languages.FirstOrDefault();
            if (mostCertainLanguage != null)
            {
                // The profile's Iso639_3 value is used as the lookup key into a table keyed by
                // Wikipedia codes, so a result comes back only when that value equals one of those
                // keys, ignoring case. For example, "no" gives "nb" and "simple" gives "en".
                return GetTwoLettersIsoLanguageCodeFromWikiLanguageCode(mostCertainLanguage.Item1.Iso639_3);
            }
            return null;
        }

        /// <summary>
        /// Returns null in two cases: the code has no entry, or the entry has no two-letter code.
        /// For example, "ceb", "war", "lmo" and "zh-yue" are present but carry a null Iso639_1, so
        /// they also return null.
        /// </summary>
        private static string GetTwoLettersIsoLanguageCodeFromWikiLanguageCode(string wikiCode)
        {
            WikiLangDesc res = null;
            // TryGetValue avoids the KeyNotFoundException that the indexer would throw for codes
            // the profile can produce but the table lacks.
            if (!wikiTo2Letters.TryGetValue(wikiCode, out res))
            {
                return null;
            }
            return res.Iso639_1;
        }

        /// <summary>
        /// List of languages from https://meta.wikimedia.org/wiki/List_of_Wikipedias, with ISO 639-1, ISO 639-2 and ISO 639-3 codes
        /// and names in English and the local language; ISO 639-1 codes are from https://en.wikipedia.org/wiki/List_of_ISO_639-1_codes
        /// </summary>
        private static void BuildWikiTo2LettersDictionary()
        {
            // The indexer is used below rather than Add, so a repeated key overwrites the earlier
            // entry instead of throwing.
            var res = new Dictionary<string, WikiLangDesc>(StringComparer.InvariantCultureIgnoreCase);
            res["af"] = new WikiLangDesc() { WikiCode = "af", Iso639_1 = "af", Iso639_2 = "afr", Iso639_3 = "afr", EnglishName = "Afrikaans", LocalName = "Afrikaans" };
            res["an"] = new WikiLangDesc() { WikiCode = "an", Iso639_1 = "an", Iso639_2 = "arg", Iso639_3 = "arg", EnglishName = "Aragonese", LocalName = "aragonés" };
            res["ar"] = new WikiLangDesc() { WikiCode = "ar", Iso639_1 = "ar", Iso639_2 = "ara", Iso639_3 = "ara", EnglishName = "Arabic", LocalName = "العَرَبِيَّة\u200E\u200E" };
            res["az"] = new WikiLangDesc() { WikiCode = "az", Iso639_1 = "az", Iso639_2 = "aze", Iso639_3 = "aze", EnglishName = "Azerbaijani", LocalName = "azərbaycanca" };
            // The key is a Wikipedia code, not an ISO code: this entry is reached with "be-x-old",
            // and a plain "be" has no entry and returns null.
            res["be-x-old"] = new WikiLangDesc() { WikiCode = "be-x-old", Iso639_1 = "be", Iso639_2 = "bel", Iso639_3 = "bel", EnglishName = "Belarusian", LocalName = "беларуская" };
            res["bg"] = new WikiLangDesc() { WikiCode = "bg", Iso639_1 = "bg", Iso639_2 = "bul", Iso639_3 = "bul", EnglishName = "Bulgarian", LocalName = "български" };
            res["bn"] = new WikiLangDesc() { WikiCode = "bn", Iso639_1 = "bn", Iso639_2 = "ben", Iso639_3 = "ben", EnglishName = "Bengali", LocalName = "বাংলা" };
            res["bpy"] = new WikiLangDesc() { WikiCode = "bpy", Iso639_1 = null, Iso639_2 = null, Iso639_3 = "bpy", EnglishName = "Bishnupriya Manipuri", LocalName = "বিষ্ণুপ্রিয়া মণিপুরী" };
            res["br"] = new WikiLangDesc() { WikiCode = "br", Iso639_1 = "br", Iso639_2 = "bre", Iso639_3 = "bre", EnglishName = "Breton", LocalName = "brezhoneg" };
            res["bs"] = new WikiLangDesc() { WikiCode = "bs", Iso639_1 = "bs", Iso639_2 = "bos", Iso639_3 = "bos", EnglishName = "Bosnian", LocalName = "bosanski" };
            res["ca"] = new WikiLangDesc() { WikiCode = "ca", Iso639_1 = "ca", Iso639_2 = "cat", Iso639_3 = "cat", EnglishName = "Catalan", LocalName = "català" };
            res["ceb"] = new WikiLangDesc() { WikiCode = "ceb", Iso639_1 = null, Iso639_2 = "ceb", Iso639_3 = "ceb", EnglishName = "Cebuano", LocalName = "Cebuano" };
            res["cs"] = new WikiLangDesc() { WikiCode = "cs", Iso639_1 = "cs", Iso639_2 = "cze", Iso639_3 = "ces", EnglishName = "Czech", LocalName = "čeština" };
            res["cy"] = new WikiLangDesc() { WikiCode = "cy", Iso639_1 = "cy", Iso639_2 = "wel", Iso639_3 = "cym", EnglishName = "Welsh", LocalName = "Cymraeg" };
            res["da"] = new WikiLangDesc() { WikiCode = "da", Iso639_1 = "da", Iso639_2 = "dan", Iso639_3 = "dan", EnglishName = "Danish", LocalName = "dansk" };
            res["de"] = new WikiLangDesc() { WikiCode = "de", Iso639_1 = "de", Iso639_2 = "ger", Iso639_3 = "deu", EnglishName = "German", LocalName = "Deutsch" };
            res["el"] = new WikiLangDesc() { WikiCode = "el", Iso639_1 = "el", Iso639_2 = null, Iso639_3 = "ell", EnglishName = "Greek", LocalName = "Ελληνικά" };
            res["en"] = new WikiLangDesc() { WikiCode = "en", Iso639_1 = "en", Iso639_2 = "eng", Iso639_3 = "eng", EnglishName = "English", LocalName = "English" };
            res["eo"] = new WikiLangDesc() { WikiCode = "eo", Iso639_1 = "eo", Iso639_2 = "epo", Iso639_3 = "epo", EnglishName = "Esperanto", LocalName = "Esperanto" };
            res["es"] = new WikiLangDesc() { WikiCode = "es", Iso639_1 = "es", Iso639_2 = "spa", Iso639_3 = "spa", EnglishName = "Spanish", LocalName = "español" };
            res["et"] = new WikiLangDesc() { WikiCode = "et", Iso639_1 = "et", Iso639_2 = "est", Iso639_3 = "est", EnglishName = "Estonian", LocalName = "eesti" };
            res["eu"] = new WikiLangDesc() { WikiCode = "eu", Iso639_1 = "eu", Iso639_2 = "baq", Iso639_3 = "eus", EnglishName = "Basque", LocalName = "euskara" };
            res["fa"] = new WikiLangDesc() { WikiCode = "fa", Iso639_1 = "fa", Iso639_2 = "per", Iso639_3 = "fas", EnglishName = "Persian", LocalName = "فارسی" };
            res["fi"] = new WikiLangDesc() { WikiCode = "fi", Iso639_1 = "fi", Iso639_2 = "fin", Iso639_3 = "fin", EnglishName = "Finnish", LocalName = "suomi" };
            res["fr"] = new WikiLangDesc() { WikiCode = "fr", Iso639_1 = "fr", Iso639_2 = "fre", Iso639_3 = "fra", EnglishName = "French", LocalName = "français" };
            res["gl"] = new WikiLangDesc() { WikiCode = "gl", Iso639_1 = "gl", Iso639_2 = "glg", Iso639_3 = "glg", EnglishName = "Galician", LocalName = "galego" };
            res["he"] = new WikiLangDesc() { WikiCode = "he", Iso639_1 = "he", Iso639_2 = "heb", Iso639_3 = "heb", EnglishName = "Hebrew", LocalName = "עברית" };
            res["hi"] = new WikiLangDesc() { WikiCode = "hi", Iso639_1 = "hi", Iso639_2 = "hin", Iso639_3 = "hin", EnglishName = "Hindi", LocalName = "हिन्दी" };
            res["hr"] = new WikiLangDesc() { WikiCode = "hr", Iso639_1 = "hr", Iso639_2 = "hrv", Iso639_3 = "hrv", EnglishName = "Croatian", LocalName = "hrvatski" };
            res["ht"] = new WikiLangDesc() { WikiCode = "ht", Iso639_1 = "ht", Iso639_2 = "hat", Iso639_3 = "hat", EnglishName = "Haitian", LocalName = "Kreyòl ayisyen" };
            res["hu"] = new WikiLangDesc() { WikiCode = "hu", Iso639_1 = "hu", Iso639_2 = "hun", Iso639_3 = "hun", EnglishName = "Hungarian", LocalName = "magyar" };
            res["hy"] = new WikiLangDesc() { WikiCode = "hy", Iso639_1 = "hy", Iso639_2 = "arm", Iso639_3 = "hye", EnglishName = "Armenian", LocalName = "Հայերեն" };
            res["id"] = new WikiLangDesc() { WikiCode = "id", Iso639_1 = "id", Iso639_2 = "ind", Iso639_3 = "ind", EnglishName = "Indonesian", LocalName = "Bahasa Indonesia" };
            res["is"] = new WikiLangDesc() { WikiCode = "is", Iso639_1 = "is", Iso639_2 = "ice", Iso639_3 = "isl", EnglishName = "Icelandic", LocalName = "íslenska" };
            res["it"] = new WikiLangDesc() { WikiCode = "it", Iso639_1 = "it", Iso639_2 = "ita", Iso639_3 = "ita", EnglishName = "Italian", LocalName = "italiano" };
            res["ja"] = new WikiLangDesc() { WikiCode = "ja", Iso639_1 = "ja", Iso639_2 = "jpn", Iso639_3 = "jpn", EnglishName = "Japanese", LocalName = "日本語" };
            res["jv"] = new WikiLangDesc() { WikiCode = "jv", Iso639_1 = "jv", Iso639_2 = "jav", Iso639_3 = "jav", EnglishName = "Javanese", LocalName = "Basa Jawa" };
            res["ka"] = new WikiLangDesc() { WikiCode = "ka", Iso639_1 = "ka", Iso639_2 = "geo", Iso639_3 = "kat", EnglishName = "Georgian", LocalName = "ქართული" };
            res["kk"] = new WikiLangDesc() { WikiCode = "kk", Iso639_1 = "kk", Iso639_2 = "kaz", Iso639_3 = "kaz", EnglishName = "Kazakh", LocalName = "қазақша" };
            res["ko"] = new WikiLangDesc() { WikiCode = "ko", Iso639_1 = "ko", Iso639_2 = "kor", Iso639_3 = "kor", EnglishName = "Korean", LocalName = "한국어" };
            res["la"] = new WikiLangDesc() { WikiCode = "la", Iso639_1 = "la", Iso639_2 = "lat", Iso639_3 = "lat", EnglishName = "Latin", LocalName = "Latina" };
            res["lb"] = new WikiLangDesc() { WikiCode = "lb", Iso639_1 = "lb", Iso639_2 = "ltz", Iso639_3 = "ltz", EnglishName = "Luxembourgish", LocalName = "Lëtzebuergesch" };
            res["lmo"] = new WikiLangDesc() { WikiCode = "lmo", Iso639_1 = null, Iso639_2 = null, Iso639_3 = "lmo", EnglishName = "Lombard", LocalName = "lumbaart" };
            res["lt"] = new WikiLangDesc() { WikiCode = "lt", Iso639_1 = "lt", Iso639_2 = "lit", Iso639_3 = "lit", EnglishName = "Lithuanian", LocalName = "lietuvių" };
            res["lv"] = new WikiLangDesc() { WikiCode = "lv", Iso639_1 = "lv", Iso639_2 = "lav", Iso639_3 = "lav", EnglishName = "Latvian", LocalName = "latviešu" };
            res["mg"] = new WikiLangDesc() { WikiCode = "mg", Iso639_1 = "mg", Iso639_2 = "mlg", Iso639_3 = "mlg", EnglishName = "Malagasy", LocalName = "Malagasy" };
            res["mk"] = new WikiLangDesc() { WikiCode = "mk", Iso639_1 = "mk", Iso639_2 = "mac", Iso639_3 = "mkd", EnglishName = "Macedonian", LocalName = "македонски" };
            res["ml"] = new WikiLangDesc() { WikiCode = "ml", Iso639_1 = "ml", Iso639_2 = "mal", Iso639_3 = "mal", EnglishName = "Malayalam", LocalName = "മലയാളം" };
            res["mr"] = new WikiLangDesc() { WikiCode = "mr", Iso639_1 = "mr", Iso639_2 = "mar", Iso639_3 = "mar", EnglishName = "Marathi", LocalName = "मराठी" };
            res["ms"] = new WikiLangDesc() { WikiCode = "ms", Iso639_1 = "ms", Iso639_2 = "may", Iso639_3 = "msa", EnglishName = "Malay", LocalName = "Bahasa Melayu" };
            res["new"] = new WikiLangDesc() { WikiCode = "new", Iso639_1 = null, Iso639_2 = "new", Iso639_3 = "new", EnglishName = "Newar", LocalName = "नेपाल भाषा" };
            res["nl"] = new WikiLangDesc() { WikiCode = "nl", Iso639_1 = "nl", Iso639_2 = "dut", Iso639_3 = "nld", EnglishName = "Dutch", LocalName = "Nederlands" };
            res["nn"] = new WikiLangDesc() { WikiCode = "nn", Iso639_1 = "nn", Iso639_2 = "nno", Iso639_3 = "nno", EnglishName = "Norwegian (Nynorsk)", LocalName = "norsk nynorsk" };
            // The Wikipedia code "no" maps to the Bokmål code "nb", so the returned two-letter
            // code can differ from the key.
            res["no"] = new WikiLangDesc() { WikiCode = "no", Iso639_1 = "nb", Iso639_2 = "nob", Iso639_3 = "nob", EnglishName = "Norwegian (Bokmål)", LocalName = "norsk bokmål" };
            res["oc"] = new WikiLangDesc() { WikiCode = "oc", Iso639_1 = "oc", Iso639_2 = "oci", Iso639_3 = "oci", EnglishName = "Occitan", LocalName = "occitan" };
            res["pl"] = new WikiLangDesc() { WikiCode = "pl", Iso639_1 = "pl", Iso639_2 = "pol", Iso639_3 = "pol", EnglishName = "Polish", LocalName = "polski" };
            res["pms"] = new WikiLangDesc() { WikiCode = "pms", Iso639_1 = null, Iso639_2 = null, Iso639_3 = "pms", EnglishName = "Piedmontese", LocalName = "Piemontèis" };
            res["pt"] = new WikiLangDesc() { WikiCode = "pt", Iso639_1 = "pt", Iso639_2 = "por", Iso639_3 = "por", EnglishName = "Portuguese", LocalName = "português" };
            res["ro"] = new WikiLangDesc() { WikiCode = "ro", Iso639_1 = "ro", Iso639_2 = "rum", Iso639_3 = "ron", EnglishName = "Romanian", LocalName = "română" };
            res["roa-rup"] = new WikiLangDesc() { WikiCode = "roa-rup", Iso639_1 = null, Iso639_2 = "rup", Iso639_3 = "rup", EnglishName = "Aromanian", LocalName = "armãneashti" };
            res["ru"] = new WikiLangDesc() { WikiCode = "ru", Iso639_1 = "ru", Iso639_2 = "rus", Iso639_3 = "rus", EnglishName = "Russian", LocalName = "русский" };
            // The two-letter code here equals the key, so "sh" is returned as is.
            res["sh"] = new WikiLangDesc() { WikiCode = "sh", Iso639_1 = "sh", Iso639_2 = "scr", Iso639_3 = "hbs", EnglishName = "Serbo-Croatian", LocalName = "srpskohrvatski" };
            // This line aliases the existing English record rather than creating a new one, so
            // both keys return "en". It must stay after the "en" line; otherwise the read throws
            // KeyNotFoundException inside the static constructor.
            res["simple"] = res["en"];
            res["sk"] = new WikiLangDesc() { WikiCode = "sk", Iso639_1 = "sk", Iso639_2 = "slo", Iso639_3 = "slk", EnglishName = "Slovak", LocalName = "slovenčina" };
            res["sl"] = new WikiLangDesc() { WikiCode = "sl", Iso639_1 = "sl", Iso639_2 = "slv", Iso639_3 = "slv", EnglishName = "Slovenian", LocalName = "slovenščina" };
            res["sq"] = new WikiLangDesc() { WikiCode = "sq", Iso639_1 = "sq", Iso639_2 = "alb", Iso639_3 = "sqi", EnglishName = "Albanian", LocalName = "shqip" };
            res["sr"] = new WikiLangDesc() { WikiCode = "sr", Iso639_1 = "sr", Iso639_2 = "srp", Iso639_3 = "srp", EnglishName = "Serbian", LocalName = "srpski" };
            res["sv"] = new WikiLangDesc() { WikiCode = "sv", Iso639_1 = "sv", Iso639_2 = "swe", Iso639_3 = "swe", EnglishName = "Swedish", LocalName = "svenska" };
            res["sw"] = new WikiLangDesc() { WikiCode = "sw", Iso639_1 = "sw", Iso639_2 = "swa", Iso639_3 = "swa", EnglishName = "Swahili", LocalName = "Kiswahili" };
            res["ta"] = new WikiLangDesc() { WikiCode = "ta", Iso639_1 = "ta", Iso639_2 = "tam", Iso639_3 = "tam", EnglishName = "Tamil", LocalName = "தமிழ்" };
            res["te"] = new WikiLangDesc() { WikiCode = "te", Iso639_1 = "te", Iso639_2 = "tel", Iso639_3 = "tel", EnglishName = "Telugu", LocalName = "తెలుగు" };
            res["th"] = new WikiLangDesc() { WikiCode = "th", Iso639_1 = "th", Iso639_2 = "tha", Iso639_3 = "tha", EnglishName = "Thai", LocalName = "ไทย" };
            res["tl"] = new WikiLangDesc() { WikiCode = "tl", Iso639_1 = "tl", Iso639_2 = "tgl", Iso639_3 = "tgl", EnglishName = "Tagalog", LocalName = "Tagalog" };
            res["tr"] = new WikiLangDesc() { WikiCode = "tr", Iso639_1 = "tr", Iso639_2 = "tur", Iso639_3 = "tur", EnglishName = "Turkish", LocalName = "Türkçe" };
            res["uk"] = new WikiLangDesc() { WikiCode = "uk", Iso639_1 = "uk", Iso639_2 = "ukr", Iso639_3 = "ukr", EnglishName = "Ukrainian", LocalName = "українська" };
            res["ur"] = new WikiLangDesc() { WikiCode = "ur", Iso639_1 = "ur", Iso639_2 = "urd", Iso639_3 = "urd", EnglishName = "Urdu", LocalName = "اردو" };
            res["vi"] = new WikiLangDesc() { WikiCode = "vi", Iso639_1 = "vi", Iso639_2 = "vie", Iso639_3 = "vie", EnglishName = "Vietnamese", LocalName = "Tiếng Việt" };
            res["vo"] = new WikiLangDesc() { WikiCode = "vo", Iso639_1 = "vo", Iso639_2 = "vol", Iso639_3 = "vol", EnglishName = "Volapük", LocalName = "Volapük" };
            res["war"] = new WikiLangDesc() { WikiCode = "war", Iso639_1 = null, Iso639_2 = "war", Iso639_3 = "war", EnglishName = "Waray", LocalName = "Winaray" };
            res["zh"] = new WikiLangDesc() { WikiCode = "zh", Iso639_1 = "zh", Iso639_2 = "chi", Iso639_3 = "zho", EnglishName = "Chinese", LocalName = "中文" };
            // Entries whose language has no two-letter code keep Iso639_1 null. They are still in
            // the table, but lookups on them give null, the same as for an unknown code.
            res["zh-classical"] = new WikiLangDesc() { WikiCode = "zh-classical", Iso639_1 = null, Iso639_2 = null, Iso639_3 = "lzh", EnglishName = "Classical Chinese", LocalName = "文言" };
            res["zh-yue"] = new WikiLangDesc() { WikiCode = "zh-yue", Iso639_1 = null, Iso639_2 = null, Iso639_3 = "yue", EnglishName = "Cantonese", LocalName = "粵語" };
            // The table is published only after every entry is added, so the field never refers to
            // a partly filled dictionary.
            wikiTo2Letters = res;
        }

        /// <summary>
        /// One row of the table above. Iso639_1 is the value returned to callers; the other fields
        /// hold the Wikipedia code, the three-letter codes and display names, and any of the ISO
        /// fields may be null where no code applies.
        /// </summary>
        private class WikiLangDesc
        {
            public string WikiCode { get; set; }

            public string Iso639_1 { get; set; }

            public string Iso639_2 { get; set; }

            public string Iso639_3 { get; set; }

            public string EnglishName { get; set; }

            public string LocalName { get; set; }
        }

        /// <summary>
        /// Splits the title on spaces, hyphens, pipes and en dashes, and rejoins the pieces with
        /// single spaces. For example, "Home | Site – News" becomes "Home Site News", and
        /// "Jean-Luc" becomes "Jean Luc". A title made only of separators becomes an empty string.
        /// Calling it with a null title throws NullReferenceException from IndexOfAny.
        /// </summary>
        public static string CleanTitle(string title)
        {
            // Shortcut for titles without any separator: the same string instance is returned,
            // which matches what the split-and-join would produce, without allocating.
            if (title.IndexOfAny(titleSeparators) == -1)
                return title;

            // RemoveEmptyEntries drops the empty pieces between adjacent separators, so runs such
            // as " - " or leading and trailing separators leave no extra spaces. For example, "
            // a--b " yields "a" and "b".
            var words = title.Split(titleSeparators, StringSplitOptions.RemoveEmptyEntries);
            return string.Join(" ", words);
        }
    }
}
