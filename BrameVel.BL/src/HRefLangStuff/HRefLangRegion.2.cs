/*
 * Builds a single static, case-insensitive table of regions keyed by two-letter code and attaches
 * to each region the platform's specific cultures that name it. The static constructor adds every
 * listed code and name first, then scans the installed cultures and links each one whose region
 * part matches a table entry. GetCountry is the only lookup into the table, and CountryExists is a
 * yes/no wrapper around it. The table and every region object in it are created inside this class,
 * once, before any static member is first used.
 */
namespace BrameVel.BL.HRefLangStuff
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	
	// http://www.w3.org/International/articles/hreflang-for-language-taggers/#country-codes
	public class HRefLangRegion
	{
		/// <summary>
		/// The key under which this region sits in the table, stored exactly as passed to
		/// AddHRefLangRegion; every call shown passes an uppercase code.
		/// </summary>
		public string Code { get; private set; }
		/// <summary>
		/// Display name as written in the constructor's list, not taken from the platform's region
		/// data.
		/// </summary>
		public string CountryName { get; private set; }
		/// <summary>
		/// Starts empty for each region and is filled only by BuildLanguagesList, in the order
		/// GetCultures returns cultures; a region that no installed culture names keeps an empty
		/// list, not null.
		/// </summary>
		public List<CultureInfo> LocalCultures { get; private set; }

		/// <summary>
		/// Holds one entry per distinct code; the comparer set in the static constructor makes
		/// lookups ignore case, so "us" and "US" reach the same entry.
		/// </summary>
		private static Dictionary<string, HRefLangRegion> iso3166Alpha2;

		/// <summary>
		/// True exactly when GetCountry finds an entry, so it inherits the same case-insensitive
		/// matching and the same behaviour on a null argument.
		/// </summary>
		public static bool CountryExists(string twoLettersCode)
		{
			return (GetCountry(twoLettersCode) != null);
		}

		/// <summary>
		/// Returns the shared region object, not a copy, so changes to its LocalCultures list are
		/// seen by every later caller.
		/// </summary>
		public static HRefLangRegion GetCountry(string twoLettersCode)
		{
			HRefLangRegion country = null;
			// TryGetValue leaves country as null on a miss, which is how unknown codes become a
			// null result; a null code makes the dictionary throw ArgumentNullException.
			iso3166Alpha2.TryGetValue(twoLettersCode, out country);
			return country;
		}

		/// <summary>
		/// Runs once, before the first access to any static member. Regions must all be added
		/// before BuildLanguagesList runs, because that method finds regions through GetCountry;
		/// with the order reversed, no culture would be attached to anything.
		/// </summary>
		static HRefLangRegion()
		{
			// The comparer has to be chosen when the dictionary is created. Adding regions and
			// looking them up both depend on it, so cultures named with lowercase region parts
			// still match the uppercase keys added below.
			iso3166Alpha2 = new Dictionary<string, HRefLangRegion>(StringComparer.InvariantCultureIgnoreCase);

			// Each call adds one region through the dictionary indexer; if a code appeared twice,
			// the later call would quietly replace the earlier entry instead of throwing.
			AddHRefLangRegion("AD", "Andorra");
			AddHRefLangRegion("AE", "United Arab Emirates");
			AddHRefLangRegion("AF", "Afghanistan");
			AddHRefLangRegion("AG", "Antigua and Barbuda");
			AddHRefLangRegion("AI", "Anguilla");
			AddHRefLangRegion("AL", "Albania");
			AddHRefLangRegion("AM", "Armenia");
			AddHRefLangRegion("AO", "Angola");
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
			AddHRefLangRegion("ZW", "Zimbabwe");

			// Must stay after the last AddHRefLangRegion call; a region added after this line
			// would never receive any cultures.
			BuildLanguagesList();
		}

		/// <summary>
		/// Creates the region with an empty culture list, so BuildLanguagesList can add to it
		/// without a null check.
		/// </summary>
		private static void AddHRefLangRegion(string code, string countryName)
		{
			HRefLangRegion region = new HRefLangRegion
			{
				Code = code,
				CountryName = countryName,
				LocalCultures = new List<CultureInfo>()
			};

			// Uses the indexer, not Add, so a repeated code overwrites the earlier entry rather
			// than throwing.
			iso3166Alpha2[code] = region;
		}

		/// <summary>
		/// Splits each culture name on '-' and reads the region from the second token, or from the
		/// third when a four-letter script sits in the second place. It keeps the culture only when
		/// the region is in the table and the language token has exactly two letters.
		/// </summary>
		private static void BuildLanguagesList()
		{
			// Asking for specific cultures means each name should carry a region part; the checks
			// below still guard against names that do not.
			var cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);

			foreach (var culture in cultures)
			{
				// Neutral cultures have no region, so nothing could be attached for them.
				if (culture.IsNeutralCulture)
					continue;

				// An empty name, as the invariant culture has, would split into one empty token
				// and has no region.
				if (string.IsNullOrEmpty(culture.Name))
					continue;

				// normal format zh-cn
				// unusual zh-Hans-CN
				var tokens = culture.Name.Split(new char[] { '-' });

				// A single token, for example "en", carries no region part.
				if (tokens.Length == 1)
					continue;

				// Two tokens where the second has four letters is language plus script, for
				// example "zh-Hans", with no region to match.
				if (tokens.Length == 2 && tokens[1].Length == 4)
					continue;

				// "en-US" gives tokens[1] = "US"; "zh-Hans-CN" gives tokens[2] = "CN". A
				// three-part name whose third token is not a region code fails the lookup below
				// and is skipped.
				var twoLetterCountryCode = tokens.Length == 2 ? tokens[1] : tokens[2];

				// Goes through the case-insensitive table, so "cn" and "CN" find the same region.
				var country = GetCountry(twoLetterCountryCode);

				// Cultures whose region part is not in the list above are dropped without notice.
				if (country != null)
				{
					var twoLetterLanguageCode = tokens[0];
					// Only two-letter language tokens are kept; "haw-US" splits into "haw" and
					// "US", and since "haw" has three letters it is never added to United States.
					if (twoLetterLanguageCode.Length == 2)
					{
						// Each culture is added to at most one region, because it is read once and
						// matched to a single code.
						country.LocalCultures.Add(culture);
					}
				}
			}
		}
	}
}
