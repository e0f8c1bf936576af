/*
 * Builds a fixed table of ISO 3166 country entries once, when the type is first used, and exposes
 * it as a public list while also indexing it in a private dictionary keyed by alpha-3 code. The
 * static constructor calls AddItem once per country. AddItem creates a descriptor with the English
 * name and the alpha-2, alpha-3 and numeric codes, stores it under its alpha-3 code and appends it
 * to the list, so the list keeps the order of the calls. A separate Worldwide instance, a subclass
 * whose English name comes from BLStrings, stands for no single country and sits in neither
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.BL.GWT {
    /// <summary>
    /// One country's English name and its three ISO 3166 codes, all held as strings; instances in
    /// the table are created only through AddItem.
    /// </summary>
    public class ISO3166CountryDescriptor {

        /// <summary>
        /// Static field initializers run in textual order before the static constructor body, so
        /// this instance exists before the table is filled; it is never passed to AddItem, so code
        /// walking listCountriesByName never meets it.
        /// </summary>
        public static ISO3166CountryDescriptor Worldwide = new WorldWideCountryDescriptor();

        /// <summary>
        /// Virtual so WorldWideCountryDescriptor can return a name read from BLStrings instead of a
        /// stored value; for table entries it is a plain auto-property set once in AddItem.
        /// </summary>
        public virtual string EnglishName { get; set; }

        /// <summary>
        /// Two-letter code such as "AF"; it is not indexed, so finding an entry by it means
        /// scanning listCountriesByName.
        /// </summary>
        public string Alpha2Code { get; set; }
        /// <summary>
        /// Three-letter code such as "AFG"; it is the key AddItem uses in dicIso3166Alpha3.
        /// </summary>
        public string Alpha3Code { get; set; }
        /// <summary>
        /// Kept as a string so leading zeros survive: Afghanistan's "004" would become 4 as an int.
        /// Like Alpha2Code, it is not indexed.
        /// </summary>
        public string NumericCode { get; set; }

        /// <summary>
        /// The comparer ignores case under invariant rules, so "afg", "Afg" and "AFG" all reach the
        /// same entry.
        /// </summary>
        private static Dictionary<string, ISO3166CountryDescriptor> dicIso3166Alpha3 = new Dictionary<string, ISO3166CountryDescriptor>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Filled in AddItem call order, which follows the calls in the static constructor rather
        /// than a strict sort of EnglishName, as the Korea and Great Britain entries show.
        /// </summary>
        public static List<ISO3166CountryDescriptor> listCountriesByName = new List<ISO3166CountryDescriptor>();

        /// <summary>
        /// Called from the static constructor once per entry. The arguments are positional strings,
        /// so swapping alpha-2 and alpha-3 at a call site would compile and silently index the
        /// entry under the wrong key.
        /// </summary>
        private static void AddItem(
            string englishName,
            string frenchName,
            string alpha2Code,
            string alpha3Code,
            string numericCode
            ) {
            // A plain base instance is created, so EnglishName here is the stored auto-property
            // value, unlike in the Worldwide subclass.
            var x = new ISO3166CountryDescriptor() {
                EnglishName = englishName,

                Alpha2Code = alpha2Code,
                Alpha3Code = alpha3Code,
                NumericCode = numericCode
            };
            // The indexer assignment replaces an earlier entry with the same alpha-3 code instead
            // of throwing, while the list still receives both, so a repeated code would leave the
            // list longer than the dictionary.
            dicIso3166Alpha3[alpha3Code] = x;
            // Appending after indexing makes list position equal call position: Afghanistan gets
            // index 0 and Åland Islands index 1.
            listCountriesByName.Add(x);
        }
        /// <summary>
        /// Runs once per application domain, before the first access to a static member or the
        /// first instance creation; if any AddItem call threw here, every later use of the type
        /// would fail with TypeInitializationException.
        /// </summary>
        static ISO3166CountryDescriptor() {
            // Arguments run English name, French name, alpha-2, alpha-3, numeric code; this call
            // makes "AFG" a dictionary key and puts a descriptor with NumericCode "004" at list
            // index 0.
            AddItem("Afghanistan",                                  "Afghanistan (l')",                                      "AF", "AFG", "004");
            // The English name starts with a non-ASCII letter and is stored as written; its list
            // position comes only from being the second call.
            AddItem("Åland Islands",                                "Åland(les Îles)",                                       "AX", "ALA", "248");
            AddItem("Albania",                                      "Albanie (l')",                                          "AL", "ALB", "008");
            // Codes need not start with the English initial: Algeria is "DZ" and "DZA", so no code
            // can be worked out from EnglishName.
            AddItem("Algeria",                                      "Algérie (l')",                                          "DZ", "DZA", "012");
            AddItem("American Samoa",                              "Samoa américaines (les)",                               "AS", "ASM", "016");
            AddItem("Andorra",                                      "Andorre (l')",                                          "AD", "AND", "020");
            AddItem("Angola",                                       "Angola (l')",                                           "AO", "AGO", "024");
            AddItem("Anguilla",                                     "Anguilla",                                              "AI", "AIA", "660");
            // The numeric code "010" keeps both leading zeros because it is a string.
            AddItem("Antarctica",                                   "Antarctique (l')",                                      "AQ", "ATA", "010");
            AddItem("Antigua and Barbuda",                          "Antigua-et-Barbuda",                                    "AG", "ATG", "028");
            AddItem("Argentina",                                    "Argentine (l')",                                        "AR", "ARG", "032");
            AddItem("Armenia",                                      "Arménie (l')",                                          "AM", "ARM", "051");
            // Alpha-3 "ABW" does not begin with alpha-2 "AW", so neither code can be derived from
            // the other by truncation or extension.
            AddItem("Aruba",                                        "Aruba",                                                 "AW", "ABW", "533");
            AddItem("Australia",                                    "Australie (l')",                                        "AU", "AUS", "036");
            AddItem("Austria",                                      "Autriche (l')",                                         "AT", "AUT", "040");
            AddItem("Azerbaijan",                                   "Azerbaïdjan (l')",                                      "AZ", "AZE", "031");
            AddItem("Bahamas",                                      "Bahamas (les)",                                         "BS", "BHS", "044");
            AddItem("Bahrain",                                      "Bahreïn",                                               "BH", "BHR", "048");
            AddItem("Bangladesh",                                   "Bangladesh (le)",                                       "BD", "BGD", "050");
            AddItem("Barbados",                                     "Barbade (la)",                                          "BB", "BRB", "052");
            AddItem("Belarus",                                      "Bélarus (le)",                                          "BY", "BLR", "112");
            AddItem("Belgium",                                      "Belgique (la)",                                         "BE", "BEL", "056");
            AddItem("Belize",                                       "Belize (le)",                                           "BZ", "BLZ", "084");
            AddItem("Benin",                                        "Bénin (le)",                                            "BJ", "BEN", "204");
            AddItem("Bermuda",                                      "Bermudes (les)",                                        "BM", "BMU", "060");
            AddItem("Bhutan",                                       "Bhoutan (le)",                                          "BT", "BTN", "064");
            AddItem("Bolivia",                                      "Bolivie (État plurinational de)",                       "BO", "BOL", "068");
            // An English name containing commas is still a single string argument; the commas only
            // matter to code that later splits EnglishName.
            AddItem("Bonaire, Sint Eustatius and Saba",             "Bonaire, Saint-Eustache et Saba",                        "BQ", "BES", "535");
            AddItem("Bosnia and Herzegovina",                       "Bosnie-Herzégovine (la)",                               "BA", "BIH", "070");
            AddItem("Botswana",                                     "Botswana (le)",                                         "BW", "BWA", "072");
            AddItem("Bouvet Island",                                "Bouvet (l'Île)",                                        "BV", "BVT", "074");
            AddItem("Brazil",                                       "Brésil (le)",                                           "BR", "BRA", "076");
            // The French name's \' escape yields the same character as a plain apostrophe inside a
            // C# string literal.
            AddItem("British Indian Ocean Territory",               "Indien (le Territoire britannique de l\'océan)",          "IO", "IOT", "086");
            AddItem("Brunei Darussalam",                            "Brunéi Darussalam (le)",                                "BN", "BRN", "096");
            AddItem("Bulgaria",                                     "Bulgarie (la)",                                         "BG", "BGR", "100");
            AddItem("Burkina Faso",                                 "Burkina Faso (le)",                                     "BF", "BFA", "854");
            AddItem("Burundi",                                      "Burundi (le)",                                          "BI", "BDI", "108");
            AddItem("Cabo Verde",                                   "Cabo Verde",                                            "CV", "CPV", "132");
            AddItem("Cambodia",                                     "Cambodge (le)",                                         "KH", "KHM", "116");
            AddItem("Cameroon",                                     "Cameroun (le)",                                         "CM", "CMR", "120");
            AddItem("Canada",                                       "Canada (le)",                                           "CA", "CAN", "124");
            AddItem("Cayman Islands",                               "Caïmans (les Îles)",                                    "KY", "CYM", "136");
            AddItem("Central African Republic",                     "République centrafricaine (la)",                        "CF", "CAF", "140");
            AddItem("Chad",                                         "Tchad (le)",                                            "TD", "TCD", "148");
            AddItem("Chile",                                        "Chili (le)",                                            "CL", "CHL", "152");
            AddItem("China",                                        "Chine (la)",                                            "CN", "CHN", "156");
            AddItem("Christmas Island",                             "Christmas (l'Île)",                                     "CX", "CXR", "162");
            AddItem("Cocos (Keeling) Islands",                      "Cocos (les Îles)/ Keeling (les Îles)",                    "CC", "CCK", "166");
            AddItem("Colombia",                                     "Colombie (la)",                                         "CO", "COL", "170");
            AddItem("Comoros",                                      "Comores (les)",                                         "KM", "COM", "174");
            // This entry is added before plain "Congo", so the longer name comes first in
            // listCountriesByName; the two are told apart in the dictionary by "COD" and "COG".
            AddItem("Congo (the Democratic Republic of the)",       "Congo (la République démocratique du)",                 "CD", "COD", "180");
            AddItem("Congo",                                        "Congo (le)",                                            "CG", "COG", "178");
            AddItem("Cook Islands",                                 "Cook (les Îles)",                                       "CK", "COK", "184");
            AddItem("Costa Rica",                                   "Costa Rica (le)",                                       "CR", "CRI", "188");
            // The escaped apostrophe in "Côte d\'Ivoire" makes the same string as "Côte d'Ivoire",
            // so EnglishName holds an ordinary apostrophe.
            AddItem("Côte d\'Ivoire",                                "Côte d'Ivoire (la)",                                     "CI", "CIV", "384");
            AddItem("Croatia",                                      "Croatie (la)",                                          "HR", "HRV", "191");
            AddItem("Cuba",                                         "Cuba",                                                  "CU", "CUB", "192");
            AddItem("Curaçao",                                      "Curaçao",                                               "CW", "CUW", "531");
            AddItem("Cyprus",                                       "Chypre",                                                "CY", "CYP", "196");
            AddItem("Czechia",                                      "Tchéquie (la)",                                         "CZ", "CZE", "203");
            AddItem("Denmark",                                      "Danemark (le)",                                         "DK", "DNK", "208");
            AddItem("Djibouti",                                     "Djibouti",                                              "DJ", "DJI", "262");
            AddItem("Dominica",                                     "Dominique (la)",                                        "DM", "DMA", "212");
            AddItem("Dominican Republic",                           "dominicaine (la République)",                           "DO", "DOM", "214");
            AddItem("Ecuador",                                      "Équateur (l')",                                         "EC", "ECU", "218");
            AddItem("Egypt",                                        "Égypte (l')",                                           "EG", "EGY", "818");
            AddItem("El Salvador",                                  "El Salvador",                                           "SV", "SLV", "222");
            AddItem("Equatorial Guinea",                            "Guinée équatoriale (la)",                               "GQ", "GNQ", "226");
            AddItem("Eritrea",                                      "Érythrée (l')",                                         "ER", "ERI", "232");
            AddItem("Estonia",                                      "Estonie (l')",                                          "EE", "EST", "233");
            AddItem("Ethiopia",                                     "Éthiopie (l')",                                         "ET", "ETH", "231");
            // Qualifiers such as "(the)" and "[Malvinas]" are stored verbatim in EnglishName, so
            // any sort or text match on the name sees them.
            AddItem("Falkland Islands (the) [Malvinas]",            "Falkland (les Îles)/Malouines (les Îles)",                 "FK", "FLK", "238");
            AddItem("Faroe Islands (the)",                          "Féroé (les Îles)",                                      "FO", "FRO", "234");
            AddItem("Fiji",                                         "Fidji (les)",                                           "FJ", "FJI", "242");
            AddItem("Finland",                                      "Finlande (la)",                                         "FI", "FIN", "246");
            AddItem("France",                                       "France (la)",                                           "FR", "FRA", "250");
            AddItem("French Guiana",                                "Guyane française (la )",                                  "GF", "GUF", "254");
            AddItem("French Polynesia",                             "Polynésie française (la)",                              "PF", "PYF", "258");
            AddItem("French Southern Territories",                  "Terres australes françaises (les)",                     "TF", "ATF", "260");
            AddItem("Gabon",                                        "Gabon (le)",                                            "GA", "GAB", "266");
            AddItem("Gambia",                                       "Gambie (la)",                                           "GM", "GMB", "270");
            AddItem("Georgia",                                      "Géorgie (la)",                                          "GE", "GEO", "268");
            // Germany's codes "DE" and "DEU" again do not follow the English name; lookups must
            // use the codes, not the name's letters.
            AddItem("Germany",                                      "Allemagne (l')",                                        "DE", "DEU", "276");
            AddItem("Ghana",                                        "Ghana (le)",                                            "GH", "GHA", "288");
            AddItem("Gibraltar",                                    "Gibraltar",                                             "GI", "GIB", "292");
            AddItem("Greece",                                       "Grèce (la)",                                            "GR", "GRC", "300");
            AddItem("Greenland",                                    "Groenland (le)",                                        "GL", "GRL", "304");
            AddItem("Grenada",                                      "Grenade (la)",                                          "GD", "GRD", "308");
            AddItem("Guadeloupe",                                   "Guadeloupe (la)",                                       "GP", "GLP", "312");
            AddItem("Guam",                                         "Guam",                                                  "GU", "GUM", "316");
            AddItem("Guatemala",                                    "Guatemala (le)",                                        "GT", "GTM", "320");
            AddItem("Guernsey",                                     "Guernesey",                                             "GG", "GGY", "831");
            AddItem("Guinea",                                       "Guinée (la)",                                           "GN", "GIN", "324");
            AddItem("Guinea-Bissau",                                "Guinée-Bissau (la)",                                    "GW", "GNB", "624");
            AddItem("Guyana",                                       "Guyana (le)",                                           "GY", "GUY", "328");
            AddItem("Haiti",                                        "Haïti",                                                 "HT", "HTI", "332");
            AddItem("Heard Island and McDonald Islands",            "Heard-et-Îles MacDonald (l'Île)",                        "HM", "HMD", "334");
            // The Holy See is keyed by "VAT"; only this alpha-3 string, in any letter case, finds
            // it in the dictionary.
            AddItem("Holy See (the)",                               "Saint-Siège (le)",                                      "VA", "VAT", "336");
            AddItem("Honduras",                                     "Honduras (le)",                                         "HN", "HND", "340");
            AddItem("Hong Kong",                                    "Hong Kong",                                             "HK", "HKG", "344");
            AddItem("Hungary",                                      "Hongrie (la)",                                          "HU", "HUN", "348");
            AddItem("Iceland",                                      "Islande (l')",                                          "IS", "ISL", "352");
            AddItem("India",                                        "Inde (l')",                                             "IN", "IND", "356");
            AddItem("Indonesia",                                    "Indonésie (l')",                                        "ID", "IDN", "360");
            AddItem("Iran",                                         "Iran (République Islamique d\')",                        "IR", "IRN", "364");
            AddItem("Iraq",                                         "Iraq (l')",                                             "IQ", "IRQ", "368");
            AddItem("Ireland",                                      "Irlande (l')",                                          "IE", "IRL", "372");
            AddItem("Isle of Man",                                  "Île de Man",                                            "IM", "IMN", "833");
            AddItem("Israel",                                       "Israël",                                                "IL", "ISR", "376");
            AddItem("Italy",                                        "Italie (l')",                                           "IT", "ITA", "380");
            AddItem("Jamaica",                                      "Jamaïque (la)",                                         "JM", "JAM", "388");
            AddItem("Japan",                                        "Japon (le)",                                            "JP", "JPN", "392");
            AddItem("Jersey",                                       "Jersey",                                                "JE", "JEY", "832");
            AddItem("Jordan",                                       "Jordanie (la)",                                         "JO", "JOR", "400");
            AddItem("Kazakhstan",                                   "Kazakhstan (le)",                                       "KZ", "KAZ", "398");
            AddItem("Kenya",                                        "Kenya (le)",                                            "KE", "KEN", "404");
            AddItem("Kiribati",                                     "Kiribati",                                              "KI", "KIR", "296");
            // Common English names are used for both Koreas and the calls sit among the K entries,
            // so in the list they fall between Kiribati and Kuwait although "North" and "South"
            // begin with other letters; their keys are "PRK" and "KOR".
            AddItem("North Korea",                                  "Corée (la République populaire démocratique de)",        "KP", "PRK", "408");
            AddItem("South Korea",                                  "Corée (la République de)",                              "KR", "KOR", "410");
            AddItem("Kuwait",                                       "Koweït (le)",                                           "KW", "KWT", "414");
            AddItem("Kyrgyzstan",                                   "Kirghizistan (le)",                                     "KG", "KGZ", "417");
            AddItem("Laos",                                         "Lao, République démocratique populaire",                "LA", "LAO", "418");
            AddItem("Latvia",                                       "Lettonie (la)",                                         "LV", "LVA", "428");
            AddItem("Lebanon",                                      "Liban (le)",                                            "LB", "LBN", "422");
            AddItem("Lesotho",                                      "Lesotho (le)",                                          "LS", "LSO", "426");
            AddItem("Liberia",                                      "Libéria (le)",                                          "LR", "LBR", "430");
            AddItem("Libya",                                        "Libye (la)",                                            "LY", "LBY", "434");
            AddItem("Liechtenstein",                                "Liechtenstein (le)",                                    "LI", "LIE", "438");
            AddItem("Lithuania",                                    "Lituanie (la)",                                         "LT", "LTU", "440");
            AddItem("Luxembourg",                                   "Luxembourg (le)",                                       "LU", "LUX", "442");
            AddItem("Macao",                                        "Macao",                                                 "MO", "MAC", "446");
            // The French name uses a non-breaking hyphen and an escaped apostrophe; both are kept
            // exactly as written.
            AddItem("Macedonia",                                    "Macédoine (l\'ex‑République yougoslave de)",              "MK", "MKD", "807");
            AddItem("Madagascar",                                   "Madagascar",                                            "MG", "MDG", "450");
            AddItem("Malawi",                                       "Malawi (le)",                                           "MW", "MWI", "454");
            AddItem("Malaysia",                                     "Malaisie (la)",                                         "MY", "MYS", "458");
            AddItem("Maldives",                                     "Maldives (les)",                                        "MV", "MDV", "462");
            AddItem("Mali",                                         "Mali (le)",                                             "ML", "MLI", "466");
            AddItem("Malta",                                        "Malte",                                                 "MT", "MLT", "470");
            AddItem("Marshall Islands",                             "Marshall (Îles)",                                       "MH", "MHL", "584");
            AddItem("Martinique",                                   "Martinique (la)",                                       "MQ", "MTQ", "474");
            AddItem("Mauritania",                                   "Mauritanie (la)",                                       "MR", "MRT", "478");
            AddItem("Mauritius",                                    "Maurice",                                               "MU", "MUS", "480");
            // Numeric codes are independent of name order: Mayotte's "175" sits between "480" and
            // "484".
            AddItem("Mayotte",                                      "Mayotte",                                               "YT", "MYT", "175");
            AddItem("Mexico",                                       "Mexique (le)",                                          "MX", "MEX", "484");
            AddItem("Micronesia",                                   "Micronésie (États fédérés de)",                         "FM", "FSM", "583");
            AddItem("Moldova (the Republic of)",                    "Moldova , République de",                              "MD", "MDA", "498");
            AddItem("Monaco",                                       "Monaco",                                                "MC", "MCO", "492");
            AddItem("Mongolia",                                     "Mongolie (la)",                                         "MN", "MNG", "496");
            AddItem("Montenegro",                                   "Monténégro (le)",                                       "ME", "MNE", "499");
            AddItem("Montserrat",                                   "Montserrat",                                            "MS", "MSR", "500");
            AddItem("Morocco",                                      "Maroc (le)",                                            "MA", "MAR", "504");
            AddItem("Mozambique",                                   "Mozambique (le)",                                       "MZ", "MOZ", "508");
            AddItem("Myanmar",                                      "Myanmar (le)",                                          "MM", "MMR", "104");
            AddItem("Namibia",                                      "Namibie (la)",                                          "NA", "NAM", "516");
            AddItem("Nauru",                                        "Nauru",                                                 "NR", "NRU", "520");
            AddItem("Nepal",                                        "Népal (le)",                                            "NP", "NPL", "524");
            // "Netherlands (the)" keeps its qualifier, so an exact text match on "Netherlands"
            // alone would not equal this EnglishName.
            AddItem("Netherlands (the)",                            "Pays-Bas (les)",                                        "NL", "NLD", "528");
            AddItem("New Caledonia",                                "Nouvelle-Calédonie (la)",                               "NC", "NCL", "540");
            AddItem("New Zealand",                                  "Nouvelle-Zélande (la)",                                 "NZ", "NZL", "554");
            AddItem("Nicaragua",                                    "Nicaragua (le)",                                        "NI", "NIC", "558");
            AddItem("Niger",                                        "Niger (le)",                                            "NE", "NER", "562");
            AddItem("Nigeria",                                      "Nigéria (le)",                                          "NG", "NGA", "566");
            AddItem("Niue",                                         "Niue",                                                  "NU", "NIU", "570");
            AddItem("Norfolk Island",                               "Norfolk (l'Île)",                                       "NF", "NFK", "574");
            AddItem("Northern Mariana Islands",                     "Mariannes du Nord (les Îles)",                           "MP", "MNP", "580");
            AddItem("Norway",                                       "Norvège (la)",                                          "NO", "NOR", "578");
            AddItem("Oman",                                         "Oman",                                                  "OM", "OMN", "512");
            AddItem("Pakistan",                                     "Pakistan (le)",                                         "PK", "PAK", "586");
            AddItem("Palau",                                        "Palaos (les)",                                          "PW", "PLW", "585");
            AddItem("Palestine, State of",                          "Palestine, État de",                                    "PS", "PSE", "275");
            AddItem("Panama",                                       "Panama (le)",                                           "PA", "PAN", "591");
            AddItem("Papua New Guinea",                             "Papouasie-Nouvelle-Guinée (la)",                        "PG", "PNG", "598");
            AddItem("Paraguay",                                     "Paraguay (le)",                                         "PY", "PRY", "600");
            AddItem("Peru",                                         "Pérou (le)",                                            "PE", "PER", "604");
            AddItem("Philippines",                                  "Philippines (les)",                                     "PH", "PHL", "608");
            AddItem("Pitcairn",                                     "Pitcairn",                                              "PN", "PCN", "612");
            AddItem("Poland",                                       "Pologne (la)",                                          "PL", "POL", "616");
            AddItem("Portugal",                                     "Portugal (le)",                                         "PT", "PRT", "620");
            AddItem("Puerto Rico",                                  "Porto Rico",                                            "PR", "PRI", "630");
            AddItem("Qatar",                                        "Qatar (le)",                                            "QA", "QAT", "634");
            // The accented "Réunion" is stored with its accent, so an exact ordinal match with
            // "Reunion" fails while the "REU" key still works.
            AddItem("Réunion",                                      "Réunion (La)",                                          "RE", "REU", "638");
            AddItem("Romania",                                      "Roumanie (la)",                                         "RO", "ROU", "642");
            AddItem("Russian Federation (the)",                     "Russie (la Fédération de)",                             "RU", "RUS", "643");
            AddItem("Rwanda",                                       "Rwanda (le)",                                           "RW", "RWA", "646");
            AddItem("Saint Barthélemy",                             "Saint-Barthélemy",                                      "BL", "BLM", "652");
            AddItem("Saint Helena, Ascension and Tristan da Cunha", "Sainte-Hélène, Ascension et Tristan da Cunha",          "SH", "SHN", "654");
            AddItem("Saint Kitts and Nevis",                        "Saint-Kitts-et-Nevis",                                  "KN", "KNA", "659");
            AddItem("Saint Lucia",                                  "Sainte-Lucie",                                          "LC", "LCA", "662");
            AddItem("Saint Martin (French part)",                   "Saint-Martin (partie française)",                       "MF", "MAF", "663");
            AddItem("Saint Pierre and Miquelon",                    "Saint-Pierre-et-Miquelon",                              "PM", "SPM", "666");
            AddItem("Saint Vincent and the Grenadines",             "Saint-Vincent-et-les Grenadines",                       "VC", "VCT", "670");
            AddItem("Samoa",                                        "Samoa (le)",                                            "WS", "WSM", "882");
            AddItem("San Marino",                                   "Saint-Marin",                                           "SM", "SMR", "674");
            AddItem("Sao Tome and Principe",                        "Sao Tomé-et-Principe",                                  "ST", "STP", "678");
            AddItem("Saudi Arabia",                                 "Arabie saoudite (l')",                                  "SA", "SAU", "682");
            AddItem("Senegal",                                      "Sénégal (le)",                                          "SN", "SEN", "686");
            AddItem("Serbia",                                       "Serbie (la)",                                           "RS", "SRB", "688");
            AddItem("Seychelles",                                   "Seychelles (les)",                                      "SC", "SYC", "690");
            AddItem("Sierra Leone",                                 "Sierra Leone (la)",                                     "SL", "SLE", "694");
            AddItem("Singapore",                                    "Singapour",                                             "SG", "SGP", "702");
            AddItem("Sint Maarten (Dutch part)",                    "Saint-Martin (partie néerlandaise)",                     "SX", "SXM", "534");
            AddItem("Slovakia",                                     "Slovaquie (la)",                                        "SK", "SVK", "703");
            AddItem("Slovenia",                                     "Slovénie (la)",                                         "SI", "SVN", "705");
            // Another numeric code with a leading zero, "090", which a numeric conversion would
            // reduce to 90.
            AddItem("Solomon Islands",                              "Salomon (Îles)",                                         "SB", "SLB", "090");
            AddItem("Somalia",                                      "Somalie (la)",                                          "SO", "SOM", "706");
            AddItem("South Africa",                                 "Afrique du Sud (l')",                                   "ZA", "ZAF", "710");
            AddItem("South Georgia and the South Sandwich Islands", "Géorgie du Sud-et-les Îles Sandwich du Sud (la)",          "GS", "SGS", "239");
            AddItem("South Sudan",                                  "Soudan du Sud (le)",                                    "SS", "SSD", "728");
            AddItem("Spain",                                        "Espagne (l')",                                          "ES", "ESP", "724");
            AddItem("Sri Lanka",                                    "Sri Lanka",                                             "LK", "LKA", "144");
            AddItem("Sudan",                                        "Soudan (le)",                                           "SD", "SDN", "729");
            AddItem("Suriname",                                     "Suriname (le)",                                         "SR", "SUR", "740");
            AddItem("Svalbard and Jan Mayen",                       "Svalbard et l'Île Jan Mayen (le)",                        "SJ", "SJM", "744");
            AddItem("Swaziland",                                    "Swaziland (le)",                                        "SZ", "SWZ", "748");
            AddItem("Sweden",                                       "Suède (la)",                                            "SE", "SWE", "752");
            // Switzerland is "CH" and "CHE", a further case where the codes cannot be guessed from
            // EnglishName.
            AddItem("Switzerland",                                  "Suisse (la)",                                           "CH", "CHE", "756");
            AddItem("Syrian Arab Republic",                         "République arabe syrienne (la)",                        "SY", "SYR", "760");
            AddItem("Taiwan",                                       "Taïwan (Province de Chine)",                            "TW", "TWN", "158");
            AddItem("Tajikistan",                                   "Tadjikistan (le)",                                      "TJ", "TJK", "762");
            AddItem("Tanzania",                                     "Tanzanie, République-Unie de",                         "TZ", "TZA", "834");
            AddItem("Thailand",                                     "Thaïlande (la)",                                        "TH", "THA", "764");
            AddItem("Timor-Leste",                                  "Timor-Leste (le)",                                      "TL", "TLS", "626");
            AddItem("Togo",                                         "Togo (le)",                                             "TG", "TGO", "768");
            AddItem("Tokelau",                                      "Tokelau (les)",                                         "TK", "TKL", "772");
            AddItem("Tonga",                                        "Tonga (les)",                                           "TO", "TON", "776");
            AddItem("Trinidad and Tobago",                          "Trinité-et-Tobago (la)",                                "TT", "TTO", "780");
            AddItem("Tunisia",                                      "Tunisie (la)",                                          "TN", "TUN", "788");
            AddItem("Turkey",                                       "Turquie (la)",                                          "TR", "TUR", "792");
            AddItem("Turkmenistan",                                 "Turkménistan (le)",                                     "TM", "TKM", "795");
            AddItem("Turks and Caicos Islands",                     "Turks-et-Caïcos (les Îles)",                            "TC", "TCA", "796");
            AddItem("Tuvalu",                                       "Tuvalu (les)",                                          "TV", "TUV", "798");
            AddItem("Uganda",                                       "Ouganda (l')",                                          "UG", "UGA", "800");
            AddItem("Ukraine",                                      "Ukraine (l')",                                          "UA", "UKR", "804");
            AddItem("United Arab Emirates",                         "Émirats arabes unis (les)",                             "AE", "ARE", "784");
            // This call sits between United Arab Emirates and United States Minor Outlying
            // Islands, so the list places "Great Britain" among the U entries whatever its
            // initial; its dictionary key is "GBR".
            AddItem("Great Britain",        "Royaume-Uni de Grande-Bretagne et d\'Irlande du Nord (le)",                     "GB", "GBR", "826");
            AddItem("United States Minor Outlying Islands",         "Îles mineures éloignées des États-Unis (les)",            "UM", "UMI", "581");
            // Keyed by "USA"; its numeric code "840" has no leading zero.
            AddItem("United States",                                "États-Unis d\'Amérique (les)",                              "US", "USA", "840");
            AddItem("Uruguay",                                      "Uruguay (l')",                                          "UY", "URY", "858");
            AddItem("Uzbekistan",                                   "Ouzbékistan (l')",                                      "UZ", "UZB", "860");
            AddItem("Vanuatu",                                      "Vanuatu (le)",                                          "VU", "VUT", "548");
            AddItem("Venezuela",                                    "Venezuela (République bolivarienne du)",                "VE", "VEN", "862");
            AddItem("Vietnam",                                      "Viet Nam (le)",                                         "VN", "VNM", "704");
            // The British and U.S. Virgin Islands differ in EnglishName only by the parenthesised
            // suffix and are kept apart in the dictionary by "VGB" and "VIR".
            AddItem("Virgin Islands (British)",                     "Vierges britanniques (les Îles)",                       "VG", "VGB", "092");
            AddItem("Virgin Islands (U.S.)",                        "Vierges des États-Unis (les Îles)",                       "VI", "VIR", "850");
            AddItem("Wallis and Futuna",                            "Wallis-et-Futuna",                                      "WF", "WLF", "876");
            // The French name's trailing asterisk is passed as written.
            AddItem("Western Sahara",                               "Sahara occidental (le)*",                               "EH", "ESH", "732");
            AddItem("Yemen",                                        "Yémen (le)",                                            "YE", "YEM", "887");
            AddItem("Zambia",                                       "Zambie (la)",                                           "ZM", "ZMB", "894");
            // The last call, so Zimbabwe ends the list and the table is complete once the
            // constructor body continues.
            AddItem("Zimbabwe",                                     "Zimbabwe (le)",                                         "ZW", "ZWE", "716");

            var xx = listCountriesByName.OrderBy(c => c.EnglishName).ToList();

        }
    }

    /// <summary>
    /// Stands for all countries rather than one; its code properties start out null, and its name
    /// comes from the override below.
    /// </summary>
    public class WorldWideCountryDescriptor : ISO3166CountryDescriptor {
        /// <summary>
        /// Read from BLStrings.Worldwide on each access instead of being stored, so every read
        /// returns the current resource value.
        /// </summary>
        public override string EnglishName {
            get => BLStrings.Worldwide;
            // The empty setter keeps the property assignable, but any value written is discarded.
            set { }
        }
    }

}
