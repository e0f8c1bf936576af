/*
 * Answers whether a single token is a known English abbreviation, using a fixed table that the
 * static constructor builds once. The token must include its trailing period, because lookup is an
 * exact whole-string match that ignores only letter case. Each abbreviation is stored as both key
 * and value, and only the keys are consulted.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.BL.Readability.Abbreviations
{
    public class AbbreviationCheckerEN : IAbbreviationChecker
    {
        //These abbreviations are for 'sentence splitting' only and not grammar. There is a separate dictionary, abbreviationEN which has a wider set of abbreviations

        private static Dictionary<string, string> dic;

        /// <summary>
        /// Runs once, before the type is first used, so every instance reads the same fully
        /// populated table.
        /// </summary>
        static AbbreviationCheckerEN()
        {
            dic = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            // Matching ignores case, so "c." also matches "C." and "Etc." matches "etc.".
            AddToDic("c.");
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

            // This group goes into the same table. The blank line between the groups has no effect
            // on lookup.
            AddToDic("Abbr.");
            AddToDic("Adj.");
            AddToDic("Adv.");
            AddToDic("Obj.");
            AddToDic("Pl.");
            AddToDic("Poss.");
            AddToDic("Prep.");
            AddToDic("Pron.");
            AddToDic("Pseud.");
            AddToDic("Sing.");
            AddToDic("Syn.");
            AddToDic("Trans.");
            AddToDic("V.");
            AddToDic("Vb.");
        }

        private static void AddToDic(string abbreviation)
        {
            // Uses indexer assignment rather than Add, so a repeated abbreviation overwrites its
            // entry instead of throwing during static construction.
            dic[abbreviation] = abbreviation;
        }

        /// <summary>
        /// Virtual so a subclass can change the test. AbbreviationCheckerGeneric overrides it and
        /// simply defers to this table.
        /// </summary>
        public virtual bool IsAbbreviation(string word)
        {
            // True only for an exact key match that ignores case: "Dr." is found, "Dr" is not. A
            // null word makes ContainsKey throw ArgumentNullException.
            return (dic.ContainsKey(word));
        }
    }
}
