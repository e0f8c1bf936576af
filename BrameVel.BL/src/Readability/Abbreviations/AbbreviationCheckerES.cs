/*
 * Answers whether a token is a known Spanish abbreviation by looking it up in a static table built
 * once per process. Tokens must carry their periods exactly as stored, because the lookup compares
 * whole strings and ignores only letter case. Each entry is stored as both key and value, and only
 * the keys matter. The static constructor runs before first use, so every instance sees the full
 * set.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.BL.Readability.Abbreviations
{
    public class AbbreviationCheckerES : IAbbreviationChecker
    {
        //Spanish Language

        private static Dictionary<string, string> dic;

        /// <summary>
        /// Fills the table once. Later calls only read it, and nothing in this class adds or
        /// removes entries afterwards.
        /// </summary>
        static AbbreviationCheckerES()
        {
            // InvariantCultureIgnoreCase folds case, including on accented letters, so "ÁL." finds
            // "ál.". Accents themselves are not ignored, so "al." is not a match for "ál.".
            dic = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            // Single-letter entries such as "a." make any one-letter token followed by that
            // period, in either case, count as an abbreviation.
            AddToDic("a.");
            AddToDic("Abg.");
            AddToDic("acept.");
            AddToDic("admón.");
            AddToDic("admr.");
            AddToDic("afmo.");
            AddToDic("afma.");
            AddToDic("ál.");
            AddToDic("Alfz.");
            AddToDic("Almte.");
            AddToDic("ap.");
            AddToDic("apdo.");
            AddToDic("Arq.");
            AddToDic("art.");
            AddToDic("Arz.");
            AddToDic("atte.");
            AddToDic("atto.");
            AddToDic("atta.");
            AddToDic("av.");
            AddToDic("avd.");
            AddToDic("avda.");
            AddToDic("B.");
            AddToDic("Barna.");
            AddToDic("Bco.");
            AddToDic("Bibl.");
            AddToDic("Bmo.");
            AddToDic("Bma.");
            AddToDic("Bo.");
            AddToDic("Brig.");
            AddToDic("Bto.");
            AddToDic("Bta.");
            AddToDic("c.");
            AddToDic("caj.");
            AddToDic("cap.");
            AddToDic("Cdad.");
            AddToDic("cent.");
            AddToDic("cts.");
            AddToDic("cént.");
            AddToDic("cf.");
            AddToDic("cfr.");
            AddToDic("cgo.");
            AddToDic("Cía.");
            AddToDic("cit.");
            AddToDic("cje.");
            AddToDic("cl.");
            AddToDic("Cmdt.");
            AddToDic("Cmte.");
            AddToDic("Cnel.");
            AddToDic("cód.");
            AddToDic("col.");
            AddToDic("Comod.");
            AddToDic("Comp.");
            AddToDic("Comte.");
            AddToDic("cónf.");
            AddToDic("cónfr.");
            AddToDic("Contralmte.");
            AddToDic("coord.");
            AddToDic("cp.");
            AddToDic("crec.");
            AddToDic("cta.");
            AddToDic("Cte.");
            AddToDic("ctv.");
            AddToDic("ctvo.");
            AddToDic("D.");
            AddToDic("dcho.");
            AddToDic("dcha.");
            AddToDic("del.");
            AddToDic("depto.");
            // "dto." is added again further down. The second call reassigns the same key through
            // the indexer, so the table still holds a single entry for it.
            AddToDic("dto.");
            AddToDic("diag.");
            AddToDic("dicc.");
            AddToDic("Dir.");
            AddToDic("Dña.");
            AddToDic("doc.");
            AddToDic("dpto.");
            AddToDic("Dr.");
            AddToDic("Dra.");
            AddToDic("dto.");
            AddToDic("dupdo.");
            AddToDic("ed.");
            AddToDic("edit.");
            AddToDic("edo.");
            AddToDic("ef.");
            AddToDic("ej.");
            AddToDic("Emmo.");
            AddToDic("entlo.");
            AddToDic("etc.");
            AddToDic("excl.");
            AddToDic("Excmo.");
            AddToDic("Excma.");
            AddToDic("f.");
            AddToDic("fasc.");
            AddToDic("fca.");
            AddToDic("Fdo.");
            AddToDic("féc.");
            AddToDic("Fed.");
            AddToDic("fig.");
            AddToDic("fol.");
            AddToDic("Fr.");
            AddToDic("fra.");
            AddToDic("Gdor.");
            AddToDic("Gdora.");
            AddToDic("Gral.");
            AddToDic("H.");
            AddToDic("Hno.");
            AddToDic("Hna.");
            AddToDic("I.");
            AddToDic("ib.");
            AddToDic("ibíd.");
            AddToDic("íd.");
            AddToDic("Il.");
            AddToDic("Ilmo.");
            AddToDic("Ilma.");
            AddToDic("Iltre.");
            AddToDic("imp.");
            AddToDic("impto.");
            // Keys are whole strings, so this entry matches only the token "imp.to" with its inner
            // period. The separate "imp." entry covers the short form.
            AddToDic("imp.to");
            AddToDic("incl.");
            AddToDic("Ing.");
            AddToDic("Inst.");
            AddToDic("izdo.");
            AddToDic("izda.");
            AddToDic("izq.");
            AddToDic("izqdo.");
            AddToDic("izqda.");
            AddToDic("Jhs.");
            AddToDic("Lcdo.");
            AddToDic("Lcda.");
            AddToDic("Ldo.");
            AddToDic("Lda.");
            AddToDic("Lic.");
            AddToDic("loc.");
            AddToDic("Ltd.");
            AddToDic("Ltdo.");
            AddToDic("Ltda.");
            AddToDic("m.");
            AddToDic("Magfco.");
            AddToDic("Magfca.");
            AddToDic("máx.");
            AddToDic("mín.");
            AddToDic("Mons.");
            AddToDic("mr.");
            AddToDic("ms.");
            AddToDic("n.");
            AddToDic("nro.");
            AddToDic("Ntra.");
            AddToDic("núm.");
            // Because the comparer ignores case, "Ob." and the "ob." that follows are the same
            // key. The second call just reassigns it.
            AddToDic("Ob.");
            AddToDic("ob.");
            AddToDic("óp.");
            AddToDic("p.");
            AddToDic("pág.");
            AddToDic("párr.");
            AddToDic("Pat.");
            AddToDic("Pbro.");
            AddToDic("pdo.");
            AddToDic("Pdte.");
            AddToDic("Pdta.");
            AddToDic("pg.");
            AddToDic("pl.");
            AddToDic("plza.");
            AddToDic("Pnt.");
            AddToDic("ppal.");
            AddToDic("pral.");
            AddToDic("Presb.");
            AddToDic("Prof.");
            AddToDic("pról.");
            AddToDic("prov.");
            AddToDic("pza.");
            AddToDic("R.");
            AddToDic("Rdo.");
            AddToDic("Rda.");
            AddToDic("reg.");
            AddToDic("Rep.");
            AddToDic("Rev.");
            AddToDic("Rte.");
            AddToDic("Rvd.");
            AddToDic("Rvdo.");
            AddToDic("Rvda.");
            AddToDic("Rvdmo.");
            AddToDic("Rvdma.");
            AddToDic("s.");
            AddToDic("Sdad.");
            AddToDic("Sgto.");
            AddToDic("sig.");
            AddToDic("Soc.");
            AddToDic("Sr.");
            AddToDic("Sra.");
            AddToDic("Srta.");
            AddToDic("Sto.");
            AddToDic("Sta.");
            AddToDic("tel.");
            AddToDic("teléf.");
            AddToDic("tfno.");
            AddToDic("tít.");
            AddToDic("trad.");
            AddToDic("Tte.");
            AddToDic("U.");
            // Forms such as "Ud." and "Uds." are separate keys. A plural needs its own entry,
            // because no stem matching is done.
            AddToDic("Ud.");
            AddToDic("Uds.");
            AddToDic("Univ.");
            AddToDic("v.");
            AddToDic("Valmte.");
            AddToDic("Vd.");
            AddToDic("Vds.");
            AddToDic("Vdo.");
            AddToDic("Vda.");
            AddToDic("vid.");
            AddToDic("vol.");
            AddToDic("vs.");
            AddToDic("vto.");
            AddToDic("vta.");
            AddToDic("Xto.");
        }

        /// <summary>
        /// Uses indexer assignment rather than Add, so the repeated keys in the list above do not
        /// throw during static construction.
        /// </summary>
        private static void AddToDic(string abbreviation)
        {
            dic[abbreviation] = abbreviation;
        }

        /// <summary>
        /// Virtual so a derived checker can replace or extend the test.
        /// </summary>
        public virtual bool IsAbbreviation(string word)
        {
            // True only for an exact key match that ignores case. "Sra." and "sra." both match,
            // while "Sra" without the period does not. A null word makes ContainsKey throw
            // ArgumentNullException.
            return (dic.ContainsKey(word));
        }
    }
}
