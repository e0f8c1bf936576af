/*
 * Answers whether a token is a known Italian abbreviation through a lookup in a static table built
 * once by the static constructor. The lookup matches the whole token, including its trailing
 * period, and ignores only letter case. Entries are stored as key and value, and only the keys are
 * consulted.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.BL.Readability.Abbreviations
{
    public class AbbreviationCheckerIT : IAbbreviationChecker
    {
        //Italian languages

        //https://en.wikipedia.org/wiki/List_of_Italian_abbreviations

        private static Dictionary<string, string> dic;

        /// <summary>
        /// Runs once before the type is first used, so every instance shares one fully built table.
        /// </summary>
        static AbbreviationCheckerIT()
        {
            // The case-insensitive comparer lets capitalised entries like "Al." also match "al."
            // at the start or middle of a sentence.
            dic = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            // Single-letter keys such as "a." mean any one-letter token followed by a period, in
            // either case, is reported as an abbreviation.
            AddToDic("a.");
            AddToDic("ab.");
            AddToDic("abbrev.");
            AddToDic("abl.");
            AddToDic("acc.");
            AddToDic("agg.");
            AddToDic("Al.");
            AddToDic("all.");
            AddToDic("alt.");
            AddToDic("Amm.");
            AddToDic("Amn.");
            AddToDic("ant.");
            AddToDic("arc.");
            AddToDic("arch.");
            AddToDic("art.");
            AddToDic("artt.");
            AddToDic("aus.");
            AddToDic("avv.");
            AddToDic("az.");
            AddToDic("b.");
            AddToDic("bibl.");
            AddToDic("bioch.");
            AddToDic("biol.");
            AddToDic("Brig.");
            AddToDic("bot.");
            AddToDic("ca.");
            AddToDic("cal.");
            AddToDic("Can.");
            AddToDic("cap.");
            AddToDic("Car.");
            AddToDic("capol.");
            AddToDic("card.");
            AddToDic("caus.");
            AddToDic("Cav.");
            AddToDic("centr.");
            AddToDic("cfr.");
            AddToDic("cod.");
            AddToDic("Col.");
            AddToDic("civ.");
            AddToDic("coll.");
            AddToDic("com.");
            AddToDic("comm.");
            AddToDic("condiz.");
            AddToDic("confr.");
            AddToDic("cong.");
            AddToDic("congiunt.");
            AddToDic("coniug.");
            AddToDic("contab.");
            AddToDic("corr.");
            AddToDic("cron.");
            AddToDic("dat.");
            AddToDic("denom.");
            AddToDic("dial.");
            AddToDic("dir.");
            // Entry order does not matter. "d." placed after "dir." is still found by an ordinary
            // hash lookup.
            AddToDic("d.");
            AddToDic("dom.");
            AddToDic("Dott.");
            AddToDic("Dr.");
            AddToDic("ecc.");
            AddToDic("eccl.");
            AddToDic("econ.");
            AddToDic("ed.");
            AddToDic("Egr.");
            AddToDic("es.");
            AddToDic("escl.");
            AddToDic("etc.");
            AddToDic("fatt.");
            AddToDic("fig.");
            AddToDic("geom.");
            AddToDic("Gen.");
            AddToDic("g.");
            // "gg." and "g." are distinct keys, and no prefix or stem matching links them.
            AddToDic("gg.");
            AddToDic("ibid.");
            AddToDic("icon.");
            AddToDic("id.");
            AddToDic("ing.");
            AddToDic("int.");
            AddToDic("internaz.");
            AddToDic("it.");
            AddToDic("lav.");
            AddToDic("lett.");
            AddToDic("Lgt.");
            AddToDic("long.");
            AddToDic("Magg.");
            AddToDic("Mar.");
            AddToDic("Mo.");
            AddToDic("Mons.");
            AddToDic("n.");
            AddToDic("ogg.");
            AddToDic("on.");
            AddToDic("pag.");
            AddToDic("pagg.");
            AddToDic("p.");
            AddToDic("pen.");
            AddToDic("pl.");
            AddToDic("pol.");
            AddToDic("pp.");
            AddToDic("prep.");
            AddToDic("pres.");
            AddToDic("priv.");
            AddToDic("proc.");
            AddToDic("proces.");
            AddToDic("Prof.");
            AddToDic("pron.");
            AddToDic("prov.");
            AddToDic("pub.");
            AddToDic("qlco.");
            AddToDic("qlcu.");
            AddToDic("qualif.");
            AddToDic("racc.");
            AddToDic("Rag.");
            AddToDic("Rev.");
            AddToDic("ric.");
            AddToDic("rif.");
            AddToDic("rom.");
            AddToDic("sec.");
            AddToDic("secc.");
            AddToDic("seg.");
            AddToDic("segg.");
            AddToDic("Serg.");
            AddToDic("Sgt.");
            AddToDic("sig.");
            AddToDic("sigg.");
            AddToDic("sing.");
            AddToDic("Soc.");
            AddToDic("spett.");
            AddToDic("spreg.");
            AddToDic("suff.");
            AddToDic("sup.");
            AddToDic("superl.");
            AddToDic("tav.");
            AddToDic("tel.");
            AddToDic("Ten.");
            AddToDic("V.");
            AddToDic("volg.");
            AddToDic("zool.");
        }

        /// <summary>
        /// Indexer assignment means a key repeated in the list would overwrite rather than throw
        /// during static construction.
        /// </summary>
        private static void AddToDic(string abbreviation)
        {
            dic[abbreviation] = abbreviation;
        }

        /// <summary>
        /// Virtual so a derived checker can replace the lookup.
        /// </summary>
        public virtual bool IsAbbreviation(string word)
        {
            // True only for an exact key match that ignores case, so "Dott." matches "DOTT." but
            // not "Dott". A null word makes ContainsKey throw ArgumentNullException.
            return (dic.ContainsKey(word));
        }
    }
}
