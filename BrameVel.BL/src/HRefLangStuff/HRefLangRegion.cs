/*
 * Holds a static, case-insensitive table of two-letter country codes with English country names,
 * filled once in the static constructor, and attaches to each country the specific .NET cultures
 * whose country part is that code. HrefLangAttributeParser calls GetCountry to name the country in
 * an hreflang value and reads LocalCultures to decide whether the language is a usual one there.
 * The static constructor fills the table and then the culture lists before any member runs, so
 * callers always see both complete, and this class adds nothing to them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BrameVel.BL.HRefLangStuff
{
    /// <summary>
    /// Instances are only created by AddHRefLangRegion, one per code, and every parser that looks a
    /// code up gets that same object, so LocalCultures is one shared list per country.
    /// </summary>
    public class HRefLangRegion
    {
        /// <summary>
        /// Keyed with the invariant ignore-case comparer, so us, US and Us all find the same entry.
        /// </summary>
        private static Dictionary<string, HRefLangRegion> iso3166Alpha2;
        public string Code { get; private set; }
        /// <summary>
        /// English name that the parser appends in brackets to LanguageName.
        /// </summary>
        public string CountryName { get; private set; }
        /// <summary>
        /// Filled only by BuildLanguagesList with specific cultures named like en-US or sr-Latn-RS
        /// whose country part is this Code and whose language part has two letters; it stays empty
        /// when no such culture exists.
        /// </summary>
        public List<CultureInfo> LocalCultures { get; private set; }

        /// <summary>
        /// Follows the same case rules as GetCountry, so CountryExists("gb") is true.
        /// </summary>
        public static bool CountryExists(string twoLettersCode)
        {
            return GetCountry(twoLettersCode) != null;
        }

        public static HRefLangRegion GetCountry(string twoLettersCode)
        {
            HRefLangRegion ret = null;
            // TryGetValue leaves ret null on a miss, so an unknown code such as XX returns null
            // instead of throwing, and the parser turns that into HasUnknownCountryCode.
            iso3166Alpha2.TryGetValue(twoLettersCode, out ret);
            return ret;
        }


        /// <summary>
        /// Runs once, before the first use of any static member, so GetCountry never sees a
        /// half-filled table.
        /// </summary>
        static HRefLangRegion()
        {
            // Created before any entry is added, because AddHRefLangRegion writes straight into
            // it.
            iso3166Alpha2 = new Dictionary<string, HRefLangRegion>(StringComparer.InvariantCultureIgnoreCase);

            // Codes are written in upper case and kept as given in Code; the comparer makes the
            // case of a later lookup irrelevant.
            AddHRefLangRegion("AD", "Andorra");
            AddHRefLangRegion("AE", "United Arab Emirates");
            AddHRefLangRegion("AF", "Afghanistan");
            AddHRefLangRegion("AG", "Antigua and Barbuda");
            AddHRefLangRegion("AI", "Anguilla");
            AddHRefLangRegion("AL", "Albania");
            AddHRefLangRegion("AM", "Armenia");
            AddHRefLangRegion("AO", "Angola");
            // Any code that no specific culture names keeps an empty LocalCultures list, so the
            // parser marks every known language paired with it as unusual.
            AddHRefLangRegion("AQ", "Antarctica");
            AddHRefLangRegion("AR", "Argentina");
            AddHRefLangRegion("AS", "American Samoa");
            AddHRefLangRegion("AT", "Austria");
            AddHRefLangRegion("AU", "Australia");
            AddHRefLangRegion("AW", "Aruba");
            AddHRefLangRegion("AX", "Åland Islands");
            AddHRefLangRegion("AZ", "Azerbaijan");
            AddHRefLangRegion("BA", "Bosnia and Herzegovina");
            AddHRefLangRegion("BB", "Barbados");
            AddHRefLangRegion("BD", "Bangladesh");
            AddHRefLangRegion("BE", "Belgium");
            AddHRefLangRegion("BF", "Burkina Faso");
            AddHRefLangRegion("BG", "Bulgaria");
            AddHRefLangRegion("BH", "Bahrain");
            AddHRefLangRegion("BI", "Burundi");
            AddHRefLangRegion("BJ", "Benin");
            AddHRefLangRegion("BL", "Saint Barthélemy");
            AddHRefLangRegion("BM", "Bermuda");
            AddHRefLangRegion("BN", "Brunei");
            AddHRefLangRegion("BO", "Bolivia");
            AddHRefLangRegion("BQ", "Bonaire, Sint Eustatius and Saba");
            AddHRefLangRegion("BR", "Brazil");
            AddHRefLangRegion("BS", "Bahamas");
            AddHRefLangRegion("BT", "Bhutan");
            AddHRefLangRegion("BV", "Bouvet Island");
            AddHRefLangRegion("BW", "Botswana");
            AddHRefLangRegion("BY", "Belarus");
            AddHRefLangRegion("BZ", "Belize");
            AddHRefLangRegion("CA", "Canada");
            AddHRefLangRegion("CC", "Cocos (Keeling) Islands");
            // Names are shown verbatim, commas and all, so fr-CD would read French (Congo, the
            // Democratic Republic of the) when fr resolves to French.
            AddHRefLangRegion("CD", "Congo, the Democratic Republic of the");
            AddHRefLangRegion("CF", "Central African Republic");
            AddHRefLangRegion("CG", "Congo");
            AddHRefLangRegion("CH", "Switzerland");
            AddHRefLangRegion("CI", "Côte d'Ivoire");
            AddHRefLangRegion("CK", "Cook Islands");
            AddHRefLangRegion("CL", "Chile");
            AddHRefLangRegion("CM", "Cameroon");
            AddHRefLangRegion("CN", "China");
            AddHRefLangRegion("CO", "Colombia");
            AddHRefLangRegion("CR", "Costa Rica");
            AddHRefLangRegion("CU", "Cuba");
            AddHRefLangRegion("CV", "Cabo Verde");
            AddHRefLangRegion("CW", "Curaçao");
            AddHRefLangRegion("CX", "Christmas Island");
            AddHRefLangRegion("CY", "Cyprus");
            AddHRefLangRegion("CZ", "Czechia");
            AddHRefLangRegion("DE", "Germany");
            AddHRefLangRegion("DJ", "Djibouti");
            AddHRefLangRegion("DK", "Denmark");
            AddHRefLangRegion("DM", "Dominica");
            AddHRefLangRegion("DO", "Dominican Republic");
            AddHRefLangRegion("DZ", "Algeria");
            AddHRefLangRegion("EC", "Ecuador");
            AddHRefLangRegion("EE", "Estonia");
            AddHRefLangRegion("EG", "Egypt");
            AddHRefLangRegion("EH", "Western Sahara");
            AddHRefLangRegion("ER", "Eritrea");
            AddHRefLangRegion("ES", "Spain");
            AddHRefLangRegion("ET", "Ethiopia");
            AddHRefLangRegion("FI", "Finland");
            AddHRefLangRegion("FJ", "Fiji");
            AddHRefLangRegion("FK", "Falkland Islands (Malvinas)");
            AddHRefLangRegion("FM", "Micronesia");
            AddHRefLangRegion("FO", "Faroe Islands");
            AddHRefLangRegion("FR", "France");
            AddHRefLangRegion("GA", "Gabon");
            // The parser appends this name, so en-GB reads English (Great Britain) when en
            // resolves to English.
            AddHRefLangRegion("GB", "Great Britain");
            AddHRefLangRegion("GD", "Grenada");
            AddHRefLangRegion("GE", "Georgia");
            AddHRefLangRegion("GF", "French Guiana");
            AddHRefLangRegion("GG", "Guernsey");
            AddHRefLangRegion("GH", "Ghana");
            AddHRefLangRegion("GI", "Gibraltar");
            AddHRefLangRegion("GL", "Greenland");
            AddHRefLangRegion("GM", "Gambia");
            AddHRefLangRegion("GN", "Guinea");
            AddHRefLangRegion("GP", "Guadeloupe");
            AddHRefLangRegion("GQ", "Equatorial Guinea");
            AddHRefLangRegion("GR", "Greece");
            AddHRefLangRegion("GS", "South Georgia and the South Sandwich Islands");
            AddHRefLangRegion("GT", "Guatemala");
            AddHRefLangRegion("GU", "Guam");
            AddHRefLangRegion("GW", "Guinea-Bissau");
            AddHRefLangRegion("GY", "Guyana");
            AddHRefLangRegion("HK", "Hong Kong");
            AddHRefLangRegion("HM", "Heard Island and McDonald Islands");
            AddHRefLangRegion("HN", "Honduras");
            AddHRefLangRegion("HR", "Croatia");
            AddHRefLangRegion("HT", "Haiti");
            AddHRefLangRegion("HU", "Hungary");
            AddHRefLangRegion("ID", "Indonesia");
            AddHRefLangRegion("IE", "Ireland");
            AddHRefLangRegion("IL", "Israel");
            AddHRefLangRegion("IM", "Isle of Man");
            AddHRefLangRegion("IN", "India");
            AddHRefLangRegion("IO", "British Indian Ocean Territory");
            AddHRefLangRegion("IQ", "Iraq");
            AddHRefLangRegion("IR", "Iran");
            AddHRefLangRegion("IS", "Iceland");
            AddHRefLangRegion("IT", "Italy");
            AddHRefLangRegion("JE", "Jersey");
            AddHRefLangRegion("JM", "Jamaica");
            AddHRefLangRegion("JO", "Jordan");
            AddHRefLangRegion("JP", "Japan");
            AddHRefLangRegion("KE", "Kenya");
            AddHRefLangRegion("KG", "Kyrgyzstan");
            AddHRefLangRegion("KH", "Cambodia");
            AddHRefLangRegion("KI", "Kiribati");
            AddHRefLangRegion("KM", "Comoros");
            AddHRefLangRegion("KN", "Saint Kitts and Nevis");
            AddHRefLangRegion("KP", "North Korea");
            AddHRefLangRegion("KR", "South Korea");
            AddHRefLangRegion("KW", "Kuwait");
            AddHRefLangRegion("KY", "Cayman Islands");
            AddHRefLangRegion("KZ", "Kazakhstan");
            AddHRefLangRegion("LA", "Laos");
            AddHRefLangRegion("LB", "Lebanon");
            AddHRefLangRegion("LC", "Saint Lucia");
            AddHRefLangRegion("LI", "Liechtenstein");
            AddHRefLangRegion("LK", "Sri Lanka");
            AddHRefLangRegion("LR", "Liberia");
            AddHRefLangRegion("LS", "Lesotho");
            AddHRefLangRegion("LT", "Lithuania");
            AddHRefLangRegion("LU", "Luxembourg");
            AddHRefLangRegion("LV", "Latvia");
            AddHRefLangRegion("LY", "Libya");
            AddHRefLangRegion("MA", "Morocco");
            AddHRefLangRegion("MC", "Monaco");
            AddHRefLangRegion("MD", "Moldova");
            AddHRefLangRegion("ME", "Montenegro");
            AddHRefLangRegion("MF", "Saint Martin (French part)");
            AddHRefLangRegion("MG", "Madagascar");
            AddHRefLangRegion("MH", "Marshall Islands");
            AddHRefLangRegion("MK", "Macedonia");
            AddHRefLangRegion("ML", "Mali");
            AddHRefLangRegion("MM", "Myanmar");
            AddHRefLangRegion("MN", "Mongolia");
            AddHRefLangRegion("MO", "Macao");
            AddHRefLangRegion("MP", "Northern Mariana Islands");
            AddHRefLangRegion("MQ", "Martinique");
            AddHRefLangRegion("MR", "Mauritania");
            AddHRefLangRegion("MS", "Montserrat");
            AddHRefLangRegion("MT", "Malta");
            AddHRefLangRegion("MU", "Mauritius");
            AddHRefLangRegion("MV", "Maldives");
            AddHRefLangRegion("MW", "Malawi");
            AddHRefLangRegion("MX", "Mexico");
            AddHRefLangRegion("MY", "Malaysia");
            AddHRefLangRegion("MZ", "Mozambique");
            AddHRefLangRegion("NA", "Namibia");
            AddHRefLangRegion("NC", "New Caledonia");
            AddHRefLangRegion("NE", "Niger");
            AddHRefLangRegion("NF", "Norfolk Island");
            AddHRefLangRegion("NG", "Nigeria");
            AddHRefLangRegion("NI", "Nicaragua");
            AddHRefLangRegion("NL", "Netherlands");
            AddHRefLangRegion("NO", "Norway");
            AddHRefLangRegion("NP", "Nepal");
            AddHRefLangRegion("NR", "Nauru");
            AddHRefLangRegion("NU", "Niue");
            AddHRefLangRegion("NZ", "New Zealand");
            AddHRefLangRegion("OM", "Oman");
            AddHRefLangRegion("PA", "Panama");
            AddHRefLangRegion("PE", "Peru");
            AddHRefLangRegion("PF", "French Polynesia");
            AddHRefLangRegion("PG", "Papua New Guinea");
            AddHRefLangRegion("PH", "Philippines");
            AddHRefLangRegion("PK", "Pakistan");
            AddHRefLangRegion("PL", "Poland");
            AddHRefLangRegion("PM", "Saint Pierre and Miquelon");
            AddHRefLangRegion("PN", "Pitcairn");
            AddHRefLangRegion("PR", "Puerto Rico");
            AddHRefLangRegion("PS", "Palestine");
            AddHRefLangRegion("PT", "Portugal");
            AddHRefLangRegion("PW", "Palau");
            AddHRefLangRegion("PY", "Paraguay");
            AddHRefLangRegion("QA", "Qatar");
            AddHRefLangRegion("RE", "Réunion");
            AddHRefLangRegion("RO", "Romania");
            AddHRefLangRegion("RS", "Serbia");
            AddHRefLangRegion("RU", "Russia");
            AddHRefLangRegion("RW", "Rwanda");
            AddHRefLangRegion("SA", "Saudi Arabia");
            AddHRefLangRegion("SB", "Solomon Islands");
            AddHRefLangRegion("SC", "Seychelles");
            AddHRefLangRegion("SD", "Sudan");
            AddHRefLangRegion("SE", "Sweden");
            AddHRefLangRegion("SG", "Singapore");
            AddHRefLangRegion("SH", "Saint Helena, Ascension and Tristan da Cunha");
            AddHRefLangRegion("SI", "Slovenia");
            AddHRefLangRegion("SJ", "Svalbard and Jan Mayen");
            AddHRefLangRegion("SK", "Slovakia");
            AddHRefLangRegion("SL", "Sierra Leone");
            AddHRefLangRegion("SM", "San Marino");
            AddHRefLangRegion("SN", "Senegal");
            AddHRefLangRegion("SO", "Somalia");
            AddHRefLangRegion("SR", "Suriname");
            AddHRefLangRegion("SS", "South Sudan");
            AddHRefLangRegion("ST", "Sao Tome and Principe");
            AddHRefLangRegion("SV", "El Salvador");
            AddHRefLangRegion("SX", "Sint Maarten (Dutch part)");
            AddHRefLangRegion("SY", "Syria");
            AddHRefLangRegion("SZ", "Swaziland");
            AddHRefLangRegion("TC", "Turks and Caicos Islands");
            AddHRefLangRegion("TD", "Chad");
            AddHRefLangRegion("TF", "French Southern Territories");
            AddHRefLangRegion("TG", "Togo");
            AddHRefLangRegion("TH", "Thailand");
            AddHRefLangRegion("TJ", "Tajikistan");
            AddHRefLangRegion("TK", "Tokelau");
            // A hyphen inside a country name does no harm, since only culture names and hreflang
            // values are split on hyphens, never these names.
            AddHRefLangRegion("TL", "Timor-Leste");
            AddHRefLangRegion("TM", "Turkmenistan");
            AddHRefLangRegion("TN", "Tunisia");
            AddHRefLangRegion("TO", "Tonga");
            AddHRefLangRegion("TR", "Turkey");
            AddHRefLangRegion("TT", "Trinidad and Tobago");
            AddHRefLangRegion("TV", "Tuvalu");
            AddHRefLangRegion("TW", "Taiwan");
            AddHRefLangRegion("TZ", "Tanzania");
            AddHRefLangRegion("UA", "Ukraine");
            AddHRefLangRegion("UG", "Uganda");
            AddHRefLangRegion("UM", "United States Minor Outlying Islands");
            AddHRefLangRegion("US", "United States");
            AddHRefLangRegion("UY", "Uruguay");
            AddHRefLangRegion("UZ", "Uzbekistan");
            AddHRefLangRegion("VA", "Holy See");
            AddHRefLangRegion("VC", "Saint Vincent and the Grenadines");
            AddHRefLangRegion("VE", "Venezuela");
            AddHRefLangRegion("VG", "Virgin Islands, British");
            AddHRefLangRegion("VI", "Virgin Islands, U.S.");
            AddHRefLangRegion("VN", "Vietnam");
            AddHRefLangRegion("VU", "Vanuatu");
            AddHRefLangRegion("WF", "Wallis and Futuna");
            AddHRefLangRegion("WS", "Samoa");
            AddHRefLangRegion("YE", "Yemen");
            AddHRefLangRegion("YT", "Mayotte");
            AddHRefLangRegion("ZA", "South Africa");
            AddHRefLangRegion("ZM", "Zambia");
            // Codes absent from this list are unknown to the parser, and cultures naming them are
            // left out of every LocalCultures list.
            AddHRefLangRegion("ZW", "Zimbabwe");

            // Must come after the last entry: BuildLanguagesList attaches a culture only to a code
            // already in the table and silently skips the rest.
            BuildLanguagesList();
        }

        private static void AddHRefLangRegion(string code, string countryName)
        {
            // Assigning through the indexer means a code added twice keeps only the later name and
            // a fresh, empty culture list instead of throwing.
            iso3166Alpha2[code] = new HRefLangRegion() { Code = code, CountryName = countryName, LocalCultures = new List<CultureInfo>() };
        }


        /// <summary>
        /// Runs once, from the static constructor after the table is full; each culture is tried
        /// against the table and added to at most one region.
        /// </summary>
        private static void BuildLanguagesList()
        {
            // Only specific cultures are requested, since neutral ones such as en carry no
            // country.
            var allCultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
            foreach (var lang in allCultures)
            {
                // Guards against neutral cultures and empty names, neither of which can name a
                // country.
                if (lang.IsNeutralCulture) continue;
                if (string.IsNullOrEmpty(lang.Name)) continue;

                // Culture names use hyphens as separators, the same as hreflang values, so both
                // are split the same way.
                var parts = lang.Name.Split(new char[] { '-' });
                // A name with no hyphen has no country part.
                if (parts.Length == 1) continue;
                // For example zh-Hant is language plus script and is skipped.
                if (parts.Length == 2 && parts[1].Length == 4) continue; // has script defined, only country code defines a region

                // Two parts give language and country, as in en-US to US; three or more take the
                // third part, as in sr-Latn-RS to RS, which assumes the middle one is a script.
                var countryCode = parts.Length == 2 ? parts[1] : parts[2];

                var region = GetCountry(countryCode);
                // Cultures whose country part is not a code in the table are dropped.
                if (region == null) continue;

                var languageCode = parts[0];
                // Cultures with a language code of three or more letters are left out, so the
                // parser's exact name match can only succeed for two-letter languages, which is
                // also the only length it accepts without HasErrors.
                if (languageCode.Length != 2) continue;

                // Each culture lands under the one region its country part names; the parser
                // matches these entries by Name, ignoring case.
                region.LocalCultures.Add(lang); 
            }
        }

    }
}
