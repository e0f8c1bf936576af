/*
 * Guesses the language of a text and turns it into a two-letter ISO 639-1 code, and separately
 * tidies page titles. The static constructor runs once before any member is used: it loads an
 * NTextCat ranked identifier from the profile text in Res.Wiki82_profile, then fills a
 * case-insensitive table that maps wiki language codes to language rows. GetIsoLanguage asks the
 * identifier for its ranked guesses and takes the first. It looks that guess's Iso639_3 value up
 * in the table and returns the row's Iso639_1 code, or null at any step that finds nothing.
 * CleanTitle shares no state with the rest and uses only the separator array.
 */
namespace BrameVel.BL.HRefLangStuff
{
    using NTextCat;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// All state here is static and filled once, so every caller in the process shares the same
    /// identifier and table, and nothing is rebuilt per call.
    /// </summary>
    public static class LanguageDetector
    {
        /// <summary>
        /// Used only to make the "simple" key share the English row, so both keys return "en".
        /// </summary>
        const string ENGLISH_LANGUAGE_CODE="en";

        /// <summary>
        /// Assigned once in the static constructor and only read afterwards; GetIsoLanguage can
        /// rely on it being set because the type initializer finishes before any static method
        /// runs.
        /// </summary>
        static RankedLanguageIdentifier identifier;

        /// <summary>
        /// One row of the language table: the key it is filed under, its ISO 639-1, 639-2 and 639-3
        /// codes and two display names. Only Iso639_1 is read by the lookup, and a row whose
        /// Iso639_1 is null makes the lookup return null.
        /// </summary>
        class WikiLangDesc
        {
            public string WikiCode { get; set; }
            public string Iso639_1 { get; set; }
            public string Iso639_2 { get; set; }
            public string Iso639_3 { get; set; }
            public string EnglishName { get; set; }
            public string LocalName { get; set; }
        }

        /// <summary>
        /// Keyed by wiki language code and compared case-insensitively, so "DE" and "de" find the
        /// same row. Built once by BuildWikiTo2LettersDictionary and not changed afterwards.
        /// </summary>
        static Dictionary<string, WikiLangDesc> wikiTo2Letters;

        /// <summary>
        /// Returns null for null, empty or whitespace-only text without calling the identifier.
        /// Otherwise the result is the Iso639_1 of the matched row: a top guess whose Iso639_3
        /// value is "de" gives "de", and one whose value is "no" gives "nb".
        /// </summary>
        public static string GetIsoLanguage(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            // Identify yields the candidate languages with their scores, best ranked first.
            var langs = identifier.Identify(text);
            // Only the top candidate is used, and its score is not checked against any cutoff, so
            // even a weak guess is mapped to a code.
            var mostCertainLanguage = langs.FirstOrDefault();
            // An empty result leaves mostCertainLanguage null, and the method then returns null.
            if (mostCertainLanguage!=null)
                return GetTwoLettersIsoLanguageCodeFromWikiLanguageCode(mostCertainLanguage.Item1.Iso639_3);
            return null;
        }

        /// <summary>
        /// Returns null both when the key is absent and when the row exists but has no two-letter
        /// code, as for "ceb" or "war", so callers cannot tell these two cases apart.
        /// </summary>
        private static string GetTwoLettersIsoLanguageCodeFromWikiLanguageCode(string wikiCode)
        {
            WikiLangDesc wikiLangDesc = null;
            if (!wikiTo2Letters.TryGetValue(wikiCode, out wikiLangDesc))
                return null;
            return wikiLangDesc.Iso639_1;
        }

        /// <summary>
        /// Loads the identifier first and builds the table second; both must be done before
        /// GetIsoLanguage can return a code. If loading the profile throws, type initialization
        /// fails and every later call into the class throws TypeInitializationException.
        /// </summary>
        static LanguageDetector()
        {
            RankedLanguageIdentifierFactory factory = new RankedLanguageIdentifierFactory();
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // The profile is held as a resource string, so it is encoded as UTF-8 bytes and
            // wrapped in a MemoryStream for factory.Load; the using block disposes the stream once
            // the identifier is built.
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(Res.Wiki82_profile)))
            {
                identifier = factory.Load(stream);
            }
            sw.Stop();
            BuildWikiTo2LettersDictionary();
        }

        /// <summary>
        /// Fills a local dictionary and only then assigns it to wikiTo2Letters, so the field goes
        /// from null straight to the full table. Rows are set through the indexer, so a repeated
        /// key replaces the earlier row rather than throwing.
        /// </summary>
        private static void BuildWikiTo2LettersDictionary()
        {
            // InvariantCultureIgnoreCase makes every lookup case-insensitive, whatever the current
            // culture is.
            Dictionary<string, WikiLangDesc> dic = new Dictionary<string, WikiLangDesc>(StringComparer.InvariantCultureIgnoreCase);
            dic["af"] = new WikiLangDesc { WikiCode = "af", Iso639_1 = "af", Iso639_2 = "afr", Iso639_3 = "afr", EnglishName = "Afrikaans", LocalName = "Afrikaans" };
            dic["an"] = new WikiLangDesc { WikiCode = "an", Iso639_1 = "an", Iso639_2 = "arg", Iso639_3 = "arg", EnglishName = "Aragonese", LocalName = "aragonés" };
            dic["ar"] = new WikiLangDesc { WikiCode = "ar", Iso639_1 = "ar", Iso639_2 = "ara", Iso639_3 = "ara", EnglishName = "Arabic", LocalName = "العَرَبِيَّة‎‎" };
            dic["az"] = new WikiLangDesc { WikiCode = "az", Iso639_1 = "az", Iso639_2 = "aze", Iso639_3 = "aze", EnglishName = "Azerbaijani", LocalName = "azərbaycanca" };
            // The key here is "be-x-old", not "be"; a lookup for "be" finds no row and returns
            // null.
            dic["be-x-old"] = new WikiLangDesc { WikiCode = "be-x-old", Iso639_1 = "be", Iso639_2 = "bel", Iso639_3 = "bel", EnglishName = "Belarusian", LocalName = "беларуская" };
            dic["bg"] = new WikiLangDesc { WikiCode = "bg", Iso639_1 = "bg", Iso639_2 = "bul", Iso639_3 = "bul", EnglishName = "Bulgarian", LocalName = "български" };
            dic["bn"] = new WikiLangDesc { WikiCode = "bn", Iso639_1 = "bn", Iso639_2 = "ben", Iso639_3 = "ben", EnglishName = "Bengali", LocalName = "বাংলা" };
            // Rows like this one have no Iso639_1 code, so a match on them makes GetIsoLanguage
            // return null even though the key is found.
            dic["bpy"] = new WikiLangDesc { WikiCode = "bpy", Iso639_1 = null, Iso639_2 = null, Iso639_3 = "bpy", EnglishName = "Bishnupriya Manipuri", LocalName = "বিষ্ণুপ্রিয়া মণিপুরী" };
            dic["br"] = new WikiLangDesc { WikiCode = "br", Iso639_1 = "br", Iso639_2 = "bre", Iso639_3 = "bre", EnglishName = "Breton", LocalName = "brezhoneg" };
            dic["bs"] = new WikiLangDesc { WikiCode = "bs", Iso639_1 = "bs", Iso639_2 = "bos", Iso639_3 = "bos", EnglishName = "Bosnian", LocalName = "bosanski" };
            dic["ca"] = new WikiLangDesc { WikiCode = "ca", Iso639_1 = "ca", Iso639_2 = "cat", Iso639_3 = "cat", EnglishName = "Catalan", LocalName = "català" };
            dic["ceb"] = new WikiLangDesc { WikiCode = "ceb", Iso639_1 = null, Iso639_2 = "ceb", Iso639_3 = "ceb", EnglishName = "Cebuano", LocalName = "Cebuano" };
            dic["cs"] = new WikiLangDesc { WikiCode = "cs", Iso639_1 = "cs", Iso639_2 = "cze", Iso639_3 = "ces", EnglishName = "Czech", LocalName = "čeština" };
            dic["cy"] = new WikiLangDesc { WikiCode = "cy", Iso639_1 = "cy", Iso639_2 = "wel", Iso639_3 = "cym", EnglishName = "Welsh", LocalName = "Cymraeg" };
            dic["da"] = new WikiLangDesc { WikiCode = "da", Iso639_1 = "da", Iso639_2 = "dan", Iso639_3 = "dan", EnglishName = "Danish", LocalName = "dansk" };
            dic["de"] = new WikiLangDesc { WikiCode = "de", Iso639_1 = "de", Iso639_2 = "ger", Iso639_3 = "deu", EnglishName = "German", LocalName = "Deutsch" };
            dic["el"] = new WikiLangDesc { WikiCode = "el", Iso639_1 = "el", Iso639_2 = null, Iso639_3 = "ell", EnglishName = "Greek", LocalName = "Ελληνικά" };
            dic["en"] = new WikiLangDesc { WikiCode = "en", Iso639_1 = "en", Iso639_2 = "eng", Iso639_3 = "eng", EnglishName = "English", LocalName = "English" };
            dic["eo"] = new WikiLangDesc { WikiCode = "eo", Iso639_1 = "eo", Iso639_2 = "epo", Iso639_3 = "epo", EnglishName = "Esperanto", LocalName = "Esperanto" };
            dic["es"] = new WikiLangDesc { WikiCode = "es", Iso639_1 = "es", Iso639_2 = "spa", Iso639_3 = "spa", EnglishName = "Spanish", LocalName = "español" };
            dic["et"] = new WikiLangDesc { WikiCode = "et", Iso639_1 = "et", Iso639_2 = "est", Iso639_3 = "est", EnglishName = "Estonian", LocalName = "eesti" };
            dic["eu"] = new WikiLangDesc { WikiCode = "eu", Iso639_1 = "eu", Iso639_2 = "baq", Iso639_3 = "eus", EnglishName = "Basque", LocalName = "euskara" };
            dic["fa"] = new WikiLangDesc { WikiCode = "fa", Iso639_1 = "fa", Iso639_2 = "per", Iso639_3 = "fas", EnglishName = "Persian", LocalName = "فارسی" };
            dic["fi"] = new WikiLangDesc { WikiCode = "fi", Iso639_1 = "fi", Iso639_2 = "fin", Iso639_3 = "fin", EnglishName = "Finnish", LocalName = "suomi" };
            dic["fr"] = new WikiLangDesc { WikiCode = "fr", Iso639_1 = "fr", Iso639_2 = "fre", Iso639_3 = "fra", EnglishName = "French", LocalName = "français" };
            dic["gl"] = new WikiLangDesc { WikiCode = "gl", Iso639_1 = "gl", Iso639_2 = "glg", Iso639_3 = "glg", EnglishName = "Galician", LocalName = "galego" };
            dic["he"] = new WikiLangDesc { WikiCode = "he", Iso639_1 = "he", Iso639_2 = "heb", Iso639_3 = "heb", EnglishName = "Hebrew", LocalName = "עברית" };
            dic["hi"] = new WikiLangDesc { WikiCode = "hi", Iso639_1 = "hi", Iso639_2 = "hin", Iso639_3 = "hin", EnglishName = "Hindi", LocalName = "हिन्दी" };
            dic["hr"] = new WikiLangDesc { WikiCode = "hr", Iso639_1 = "hr", Iso639_2 = "hrv", Iso639_3 = "hrv", EnglishName = "Croatian", LocalName = "hrvatski" };
            dic["ht"] = new WikiLangDesc { WikiCode = "ht", Iso639_1 = "ht", Iso639_2 = "hat", Iso639_3 = "hat", EnglishName = "Haitian", LocalName = "Kreyòl ayisyen" };
            dic["hu"] = new WikiLangDesc { WikiCode = "hu", Iso639_1 = "hu", Iso639_2 = "hun", Iso639_3 = "hun", EnglishName = "Hungarian", LocalName = "magyar" };
            dic["hy"] = new WikiLangDesc { WikiCode = "hy", Iso639_1 = "hy", Iso639_2 = "arm", Iso639_3 = "hye", EnglishName = "Armenian", LocalName = "Հայերեն" };
            dic["id"] = new WikiLangDesc { WikiCode = "id", Iso639_1 = "id", Iso639_2 = "ind", Iso639_3 = "ind", EnglishName = "Indonesian", LocalName = "Bahasa Indonesia" };
            dic["is"] = new WikiLangDesc { WikiCode = "is", Iso639_1 = "is", Iso639_2 = "ice", Iso639_3 = "isl", EnglishName = "Icelandic", LocalName = "íslenska" };
            dic["it"] = new WikiLangDesc { WikiCode = "it", Iso639_1 = "it", Iso639_2 = "ita", Iso639_3 = "ita", EnglishName = "Italian", LocalName = "italiano" };
            dic["ja"] = new WikiLangDesc { WikiCode = "ja", Iso639_1 = "ja", Iso639_2 = "jpn", Iso639_3 = "jpn", EnglishName = "Japanese", LocalName = "日本語" };
            dic["jv"] = new WikiLangDesc { WikiCode = "jv", Iso639_1 = "jv", Iso639_2 = "jav", Iso639_3 = "jav", EnglishName = "Javanese", LocalName = "Basa Jawa" };
            dic["ka"] = new WikiLangDesc { WikiCode = "ka", Iso639_1 = "ka", Iso639_2 = "geo", Iso639_3 = "kat", EnglishName = "Georgian", LocalName = "ქართული" };
            dic["kk"] = new WikiLangDesc { WikiCode = "kk", Iso639_1 = "kk", Iso639_2 = "kaz", Iso639_3 = "kaz", EnglishName = "Kazakh", LocalName = "қазақша" };
            dic["ko"] = new WikiLangDesc { WikiCode = "ko", Iso639_1 = "ko", Iso639_2 = "kor", Iso639_3 = "kor", EnglishName = "Korean", LocalName = "한국어" };
            dic["la"] = new WikiLangDesc { WikiCode = "la", Iso639_1 = "la", Iso639_2 = "lat", Iso639_3 = "lat", EnglishName = "Latin", LocalName = "Latina" };
            dic["lb"] = new WikiLangDesc { WikiCode = "lb", Iso639_1 = "lb", Iso639_2 = "ltz", Iso639_3 = "ltz", EnglishName = "Luxembourgish", LocalName = "Lëtzebuergesch" };
            dic["lmo"] = new WikiLangDesc { WikiCode = "lmo", Iso639_1 = null, Iso639_2 = null, Iso639_3 = "lmo", EnglishName = "Lombard", LocalName = "lumbaart" };
            dic["lt"] = new WikiLangDesc { WikiCode = "lt", Iso639_1 = "lt", Iso639_2 = "lit", Iso639_3 = "lit", EnglishName = "Lithuanian", LocalName = "lietuvių" };
            dic["lv"] = new WikiLangDesc { WikiCode = "lv", Iso639_1 = "lv", Iso639_2 = "lav", Iso639_3 = "lav", EnglishName = "Latvian", LocalName = "latviešu" };
            dic["mg"] = new WikiLangDesc { WikiCode = "mg", Iso639_1 = "mg", Iso639_2 = "mlg", Iso639_3 = "mlg", EnglishName = "Malagasy", LocalName = "Malagasy" };
            dic["mk"] = new WikiLangDesc { WikiCode = "mk", Iso639_1 = "mk", Iso639_2 = "mac", Iso639_3 = "mkd", EnglishName = "Macedonian", LocalName = "македонски" };
            dic["ml"] = new WikiLangDesc { WikiCode = "ml", Iso639_1 = "ml", Iso639_2 = "mal", Iso639_3 = "mal", EnglishName = "Malayalam", LocalName = "മലയാളം" };
            dic["mr"] = new WikiLangDesc { WikiCode = "mr", Iso639_1 = "mr", Iso639_2 = "mar", Iso639_3 = "mar", EnglishName = "Marathi", LocalName = "मराठी" };
            dic["ms"] = new WikiLangDesc { WikiCode = "ms", Iso639_1 = "ms", Iso639_2 = "may", Iso639_3 = "msa", EnglishName = "Malay", LocalName = "Bahasa Melayu" };
            dic["new"] = new WikiLangDesc { WikiCode = "new", Iso639_1 = null, Iso639_2 = "new", Iso639_3 = "new", EnglishName = "Newar", LocalName = "नेपाल भाषा" };
            dic["nl"] = new WikiLangDesc { WikiCode = "nl", Iso639_1 = "nl", Iso639_2 = "dut", Iso639_3 = "nld", EnglishName = "Dutch", LocalName = "Nederlands" };
            dic["nn"] = new WikiLangDesc { WikiCode = "nn", Iso639_1 = "nn", Iso639_2 = "nno", Iso639_3 = "nno", EnglishName = "Norwegian (Nynorsk)", LocalName = "norsk nynorsk" };
            // The key "no" returns "nb"; here the returned code differs from the key.
            dic["no"] = new WikiLangDesc { WikiCode = "no", Iso639_1 = "nb", Iso639_2 = "nob", Iso639_3 = "nob", EnglishName = "Norwegian (Bokmål)", LocalName = "norsk bokmål" };
            dic["oc"] = new WikiLangDesc { WikiCode = "oc", Iso639_1 = "oc", Iso639_2 = "oci", Iso639_3 = "oci", EnglishName = "Occitan", LocalName = "occitan" };
            dic["pl"] = new WikiLangDesc { WikiCode = "pl", Iso639_1 = "pl", Iso639_2 = "pol", Iso639_3 = "pol", EnglishName = "Polish", LocalName = "polski" };
            dic["pms"] = new WikiLangDesc { WikiCode = "pms", Iso639_1 = null, Iso639_2 = null, Iso639_3 = "pms", EnglishName = "Piedmontese", LocalName = "Piemontèis" };
            dic["pt"] = new WikiLangDesc { WikiCode = "pt", Iso639_1 = "pt", Iso639_2 = "por", Iso639_3 = "por", EnglishName = "Portuguese", LocalName = "português" };
            dic["ro"] = new WikiLangDesc { WikiCode = "ro", Iso639_1 = "ro", Iso639_2 = "rum", Iso639_3 = "ron", EnglishName = "Romanian", LocalName = "română" };
            dic["roa-rup"] = new WikiLangDesc { WikiCode = "roa-rup", Iso639_1 = null, Iso639_2 = "rup", Iso639_3 = "rup", EnglishName = "Aromanian", LocalName = "armãneashti" };
            dic["ru"] = new WikiLangDesc { WikiCode = "ru", Iso639_1 = "ru", Iso639_2 = "rus", Iso639_3 = "rus", EnglishName = "Russian", LocalName = "русский" };
            dic["sh"] = new WikiLangDesc { WikiCode = "sh", Iso639_1 = "sh", Iso639_2 = "scr", Iso639_3 = "hbs", EnglishName = "Serbo-Croatian", LocalName = "srpskohrvatski" };
            // This is not a new row: "simple" points at the same WikiLangDesc object as "en", so
            // it also returns "en". The "en" row must already be set here, or the indexer throws
            // KeyNotFoundException.
            dic["simple"] = dic[ENGLISH_LANGUAGE_CODE];
            dic["sk"] = new WikiLangDesc { WikiCode = "sk", Iso639_1 = "sk", Iso639_2 = "slo", Iso639_3 = "slk", EnglishName = "Slovak", LocalName = "slovenčina" };
            dic["sl"] = new WikiLangDesc { WikiCode = "sl", Iso639_1 = "sl", Iso639_2 = "slv", Iso639_3 = "slv", EnglishName = "Slovenian", LocalName = "slovenščina" };
            dic["sq"] = new WikiLangDesc { WikiCode = "sq", Iso639_1 = "sq", Iso639_2 = "alb", Iso639_3 = "sqi", EnglishName = "Albanian", LocalName = "shqip" };
            dic["sr"] = new WikiLangDesc { WikiCode = "sr", Iso639_1 = "sr", Iso639_2 = "srp", Iso639_3 = "srp", EnglishName = "Serbian", LocalName = "srpski" };
            dic["sv"] = new WikiLangDesc { WikiCode = "sv", Iso639_1 = "sv", Iso639_2 = "swe", Iso639_3 = "swe", EnglishName = "Swedish", LocalName = "svenska" };
            dic["sw"] = new WikiLangDesc { WikiCode = "sw", Iso639_1 = "sw", Iso639_2 = "swa", Iso639_3 = "swa", EnglishName = "Swahili", LocalName = "Kiswahili" };
            dic["ta"] = new WikiLangDesc { WikiCode = "ta", Iso639_1 = "ta", Iso639_2 = "tam", Iso639_3 = "tam", EnglishName = "Tamil", LocalName = "தமிழ்" };
            dic["te"] = new WikiLangDesc { WikiCode = "te", Iso639_1 = "te", Iso639_2 = "tel", Iso639_3 = "tel", EnglishName = "Telugu", LocalName = "తెలుగు" };
            dic["th"] = new WikiLangDesc { WikiCode = "th", Iso639_1 = "th", Iso639_2 = "tha", Iso639_3 = "tha", EnglishName = "Thai", LocalName = "ไทย" };
            dic["tl"] = new WikiLangDesc { WikiCode = "tl", Iso639_1 = "tl", Iso639_2 = "tgl", Iso639_3 = "tgl", EnglishName = "Tagalog", LocalName = "Tagalog" };
            dic["tr"] = new WikiLangDesc { WikiCode = "tr", Iso639_1 = "tr", Iso639_2 = "tur", Iso639_3 = "tur", EnglishName = "Turkish", LocalName = "Türkçe" };
            dic["uk"] = new WikiLangDesc { WikiCode = "uk", Iso639_1 = "uk", Iso639_2 = "ukr", Iso639_3 = "ukr", EnglishName = "Ukrainian", LocalName = "українська" };
            dic["ur"] = new WikiLangDesc { WikiCode = "ur", Iso639_1 = "ur", Iso639_2 = "urd", Iso639_3 = "urd", EnglishName = "Urdu", LocalName = "اردو" };
            dic["vi"] = new WikiLangDesc { WikiCode = "vi", Iso639_1 = "vi", Iso639_2 = "vie", Iso639_3 = "vie", EnglishName = "Vietnamese", LocalName = "Tiếng Việt" };
            dic["vo"] = new WikiLangDesc { WikiCode = "vo", Iso639_1 = "vo", Iso639_2 = "vol", Iso639_3 = "vol", EnglishName = "Volapük", LocalName = "Volapük" };
            dic["war"] = new WikiLangDesc { WikiCode = "war", Iso639_1 = null, Iso639_2 = "war", Iso639_3 = "war", EnglishName = "Waray", LocalName = "Winaray" };
            dic["zh"] = new WikiLangDesc { WikiCode = "zh", Iso639_1 = "zh", Iso639_2 = "chi", Iso639_3 = "zho", EnglishName = "Chinese", LocalName = "中文" };
            // Hyphenated keys such as this one and "zh-yue" are separate rows from "zh" and have
            // no two-letter code, so they map to null rather than to "zh".
            dic["zh-classical"] = new WikiLangDesc { WikiCode = "zh-classical", Iso639_1 = null, Iso639_2 = null, Iso639_3 = "lzh", EnglishName = "Classical Chinese", LocalName = "文言" };
            dic["zh-yue"] = new WikiLangDesc { WikiCode = "zh-yue", Iso639_1 = null, Iso639_2 = null, Iso639_3 = "yue", EnglishName = "Cantonese", LocalName = "粵語" };
            wikiTo2Letters = dic;
        }

        /// <summary>
        /// Space, ASCII hyphen, pipe and en dash; other whitespace such as tabs is not a separator
        /// and stays inside words.
        /// </summary>
        static char[] titleSeparators= new char[] {' ', '-', '|', '–' };

        /// <summary>
        /// Collapses every run of separators into a single space, so "Shop  |  Shoes – Sale"
        /// becomes "Shop Shoes Sale". The title must not be null, because IndexOfAny is called on
        /// it directly.
        /// </summary>
        public static string CleanTitle(string title)
        {
            // A title with no separator is returned as the same instance, skipping the split and
            // the join.
            if (title.IndexOfAny(titleSeparators) == -1) return title;
            // RemoveEmptyEntries drops the empty pieces between adjacent separators and at both
            // ends, so leading and trailing separators vanish.
            var words = title.Split(titleSeparators, StringSplitOptions.RemoveEmptyEntries);

            // A title made only of separators, such as " - | ", yields no words and comes back as
            // an empty string.
            return string.Join(" ", words);
        }
    }
}
