/*
 * Recognises common English abbreviations, each stored with its trailing period, by whole-token
 * lookup in a static table that ignores case. The static constructor fills the table once before
 * first use; after that it is only read.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.BL.Readability.Abbreviations
{
    public class AbbreviationCheckerEN : IAbbreviationChecker
    {
        private static Dictionary<string, string> dic; // Intentionally it is a dictionary and not an HashSet because HashSet is case sensitive.

        static AbbreviationCheckerEN()
        {
            //Manual check of File:/usr/share/hunspell/en_US.dic for Abbreviations
            dic = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            // Each entry includes its period, so a token matches only with the period attached.
            // The single-letter entries mean that any of 'b.', 'C.', 'd.' or 'v.' counts as an
            // abbreviation.
            AddToDic("c."); // CIRCA ET CIRCUM
            AddToDic("ca.");
            AddToDic("Etc.");
            AddToDic("Adm.");
            AddToDic("Capt.");
            AddToDic("Col.");
            AddToDic("Comdr.");
            AddToDic("Cpl.");
            AddToDic("Dr.");
            AddToDic("Gen.");
            AddToDic("Gov.");
            AddToDic("Hon.");
            AddToDic("Lt.");
            AddToDic("Mr.");
            AddToDic("Mrs.");
            AddToDic("Ms.");
            AddToDic("Prof.");
            AddToDic("Rev.");
            AddToDic("Sgt.");
            AddToDic("Sr.");
            AddToDic("Jr.");
            AddToDic("St.");
            AddToDic("Acad.");
            AddToDic("alt.");
            AddToDic("Assn.");
            AddToDic("Ave.");
            AddToDic("b.");
            AddToDic("cent.");
            AddToDic("co.");
            AddToDic("Corp.");
            AddToDic("d.");
            AddToDic("Dept.");
            AddToDic("dist.");
            AddToDic("div.");
            AddToDic("ed.");
            AddToDic("Est.");
            AddToDic("Fig.");
            AddToDic("fl.");
            AddToDic("gal.");
            AddToDic("grad.");
            AddToDic("Hrs.");
            // Ordinary words such as 'in.' and 'No.' also match when they end a sentence.
            AddToDic("in.");
            AddToDic("Inc.");
            AddToDic("Inst.");
            AddToDic("lat.");
            AddToDic("Lib.");
            AddToDic("long.");
            AddToDic("Ltd.");
            AddToDic("Mt.");
            AddToDic("mts.");
            AddToDic("Mus.");
            AddToDic("No.");
            AddToDic("Nr.");
            AddToDic("Oz.");
            AddToDic("pop.");
            AddToDic("pseud.");
            AddToDic("pt.");
            AddToDic("pub.");
            AddToDic("Sq.");
            AddToDic("uninc.");
            AddToDic("Univ.");
            AddToDic("vol.");
            AddToDic("vs.");
            AddToDic("wt.");
            AddToDic("Abbr.");
            AddToDic("Adj.");
            AddToDic("Adv.");
            AddToDic("Obj.");
            AddToDic("Pl.");
            AddToDic("Poss.");
            AddToDic("Prep.");
            AddToDic("Pron.");
            // This is the same key as 'pseud.' under the case-insensitive comparer, so this
            // assignment replaces that entry instead of adding a new one.
            AddToDic("Pseud.");
            AddToDic("Sing.");
            AddToDic("Syn.");
            AddToDic("Trans.");
            AddToDic("V.");
            AddToDic("Vb.");
        }

        /// <summary>
        /// Assigns through the indexer rather than Add, so a repeated key overwrites the earlier
        /// entry instead of throwing.
        /// </summary>
        private static void AddToDic(string abbreviation)
        {
            dic[abbreviation] = abbreviation;
        }

        /// <summary>
        /// 'Mr.' and 'mr.' return true, while 'Mr' and 'Mr.,' return false; a null word throws
        /// ArgumentNullException.
        /// </summary>
        public virtual bool IsAbbreviation(string word)
        {
            return dic.ContainsKey(word);
        }
    }

}
