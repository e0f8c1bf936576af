/*
 * Answers whether a token is a known French abbreviation through a lookup in a static table that
 * the static constructor fills once. The comparison ignores letter case but otherwise matches the
 * whole string, period and accents included. Every entry is stored as key and value, and only the
 * keys are read.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.BL.Readability.Abbreviations
{
    //French Language

    public class AbbreviationCheckerFR : IAbbreviationChecker
    {
        //https://fr.wikipedia.org/wiki/Abr%C3%A9viations_en_biblioth%C3%A9conomie

        private static Dictionary<string, string> dic;

        /// <summary>
        /// Runs once before first use, so all instances share one populated table.
        /// </summary>
        static AbbreviationCheckerFR()
        {
            // Case folding covers accented capitals too, so "ÉÉM." finds "ÉÉm.", but "EEm." does
            // not, because accents must match.
            dic = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            // Doubled-letter entries such as "AA." are stored as their own keys. Looking up "A."
            // does not find them, and the reverse is also true.
            AddToDic("AA.");
            AddToDic("add.");
            AddToDic("adj.");
            AddToDic("adv.");
            AddToDic("al.");
            AddToDic("alph.");
            AddToDic("amér.");
            AddToDic("anc.");
            AddToDic("anglic.");
            AddToDic("ann.");
            // "app." is added twice in a row. The indexer assignment in AddToDic makes the second
            // call a no-op overwrite, not an exception.
            AddToDic("app.");
            AddToDic("app.");
            AddToDic("append.");
            AddToDic("apr.");
            AddToDic("art.");
            AddToDic("assoc.");
            AddToDic("av.");
            AddToDic("av.");
            AddToDic("avr.");
            AddToDic("boul.");
            AddToDic("bibl.");
            AddToDic("bibliogr.");
            AddToDic("biogr.");
            AddToDic("bull.");
            AddToDic("c.");
            AddToDic("can.");
            AddToDic("cap.");
            AddToDic("car.");
            AddToDic("cf.");
            AddToDic("ch.");
            AddToDic("chap.");
            AddToDic("circ.");
            AddToDic("cit.");
            AddToDic("civ.");
            AddToDic("col.");
            AddToDic("coll.");
            AddToDic("comm.");
            AddToDic("concl.");
            AddToDic("conj.");
            AddToDic("coop.");
            AddToDic("cour.");
            AddToDic("cout.");
            AddToDic("cr.");
            AddToDic("crim.");
            AddToDic("d.");
            AddToDic("déb.");
            AddToDic("déc.");
            AddToDic("del.");
            AddToDic("dest.");
            AddToDic("dim.");
            AddToDic("dir.");
            AddToDic("disp.");
            AddToDic("doc.");
            AddToDic("docum.");
            AddToDic("douz.");
            AddToDic("dr.");
            AddToDic("dupl.");
            AddToDic("E.");
            AddToDic("écon.");
            AddToDic("EE.");
            AddToDic("ÉÉm.");
            AddToDic("EExc.");
            AddToDic("éd.");
            AddToDic("élém.");
            AddToDic("enr.");
            AddToDic("env.");
            AddToDic("err.");
            AddToDic("ét.");
            AddToDic("etc.");
            AddToDic("ex.");
            AddToDic("exempl.");
            AddToDic("exerc.");
            AddToDic("exp.");
            AddToDic("ext.");
            AddToDic("f.");
            AddToDic("fasc.");
            AddToDic("féd.");
            AddToDic("fém.");
            AddToDic("févr.");
            AddToDic("FF.");
            AddToDic("fig.");
            AddToDic("fin.");
            AddToDic("fl.");
            AddToDic("form.");
            AddToDic("fr.");
            AddToDic("franç.");
            AddToDic("g.");
            AddToDic("GG.");
            AddToDic("gén.");
            AddToDic("gouv.");
            AddToDic("hab.");
            AddToDic("haut.");
            AddToDic("hon.");
            AddToDic("hyp.");
            AddToDic("i.");
            AddToDic("II.");
            AddToDic("ibid.");
            AddToDic("id.");
            AddToDic("inc.");
            AddToDic("incl.");
            AddToDic("inf.");
            AddToDic("inf.");
            AddToDic("inform.");
            AddToDic("ing.");
            AddToDic("int.");
            AddToDic("internat.");
            AddToDic("introd.");
            AddToDic("ital.");
            AddToDic("janv.");
            AddToDic("jeu.");
            AddToDic("juill.");
            AddToDic("jur.");
            AddToDic("jurid.");
            AddToDic("jurispr.");
            AddToDic("larg.");
            AddToDic("latit.");
            AddToDic("législ.");
            AddToDic("lex.");
            AddToDic("lib.");
            AddToDic("liv.");
            AddToDic("liv.");
            // Stored without a period, so only the bare token "LL", in any case, matches this
            // entry. "LL." does not.
            AddToDic("LL");
            AddToDic("loc.");
            AddToDic("long.");
            AddToDic("longit.");
            AddToDic("lun.");
            AddToDic("M.");
            AddToDic("MM.");
            AddToDic("maj.");
            AddToDic("mar.");
            AddToDic("masc.");
            AddToDic("max.");
            AddToDic("méd.");
            AddToDic("mer.");
            AddToDic("métr.");
            AddToDic("min.");
            AddToDic("N.");
            AddToDic("néol.");
            AddToDic("nouv.");
            AddToDic("nov.");
            // The slash is part of the key, so the whole token "N/Réf." must reach IsAbbreviation
            // unsplit for it to match.
            AddToDic("N/Réf.");
            AddToDic("O.");
            AddToDic("obs.");
            AddToDic("oct.");
            AddToDic("op.");
            AddToDic("ordin.");
            AddToDic("ouvr.");
            AddToDic("p.");
            AddToDic("paragr.");
            AddToDic("parenth.");
            AddToDic("part.");
            // Stored without a period, so this key matches the bare token only.
            AddToDic("pén");
            AddToDic("plur.");
            AddToDic("pop.");
            AddToDic("pos.");
            AddToDic("PP.");
            AddToDic("préf.");
            AddToDic("proc.");
            AddToDic("Prof.");
            AddToDic("progr.");
            AddToDic("prov.");
            AddToDic("publ.");
            AddToDic("qq.");
            AddToDic("qqch.");
            AddToDic("qqf.");
            AddToDic("quant.");
            AddToDic("R.");
            AddToDic("RR.");
            AddToDic("recomm.");
            AddToDic("réf.");
            AddToDic("rem.");
            AddToDic("rom.");
            // "R." and "RR." appear a second time here. They overwrite the identical keys added a
            // few entries earlier, so the set of keys is unchanged.
            AddToDic("R.");
            AddToDic("RR.");
            AddToDic("s.");
            AddToDic("suiv.");
            AddToDic("sam.");
            AddToDic("sect.");
            AddToDic("sem.");
            AddToDic("sept.");
            AddToDic("sing.");
            AddToDic("soc.");
            AddToDic("somm.");
            AddToDic("soul.");
            AddToDic("stat.");
            AddToDic("sup.");
            AddToDic("suppl.");
            AddToDic("t.");
            AddToDic("tél.");
            AddToDic("téléc.");
            AddToDic("temp.");
            AddToDic("trad.");
            AddToDic("trib.");
            AddToDic("trim.");
            AddToDic("univ.");
            AddToDic("us.");
            AddToDic("v.");
            AddToDic("ven.");
            AddToDic("vol.");
            AddToDic("V/Réf.");
        }

        /// <summary>
        /// Indexer assignment tolerates the repeated entries in the list above, where Add would
        /// throw inside the static constructor.
        /// </summary>
        private static void AddToDic(string abbreviation)
        {
            dic[abbreviation] = abbreviation;
        }

        /// <summary>
        /// Virtual so a derived checker can override the lookup.
        /// </summary>
        public virtual bool IsAbbreviation(string word)
        {
            // True only for an exact key match that ignores case. For example, "Févr." matches
            // "févr.", but "fevr." does not. A null word makes ContainsKey throw
            // ArgumentNullException.
            return (dic.ContainsKey(word));
        }
    }
}
