/*
 * Picks the language-specific tools that readability analysis needs for a language code: a
 * syllable counter, an abbreviation checker and the list of score systems to run. English,
 * Italian, French and Spanish each get their own counter, checker and formulas. Any other code
 * gets generic helpers and no score systems. Instances are built only through GetLanguageHandler,
 * which returns a new handler with a new score list on every call, so no two callers share a list.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.Readability.Abbreviations;
using BrameVel.BL.Readability.ScoreSystems;
using BrameVel.BL.Readability.SyllableCounters;

namespace BrameVel.BL.Readability
{
    public class LanguageHandler
    {
        public ISyllablesCounter SyllablesCounter { get; private set; }
        public IAbbreviationChecker AbbreviationChecker { get; private set; }
        public List<IScoreSystem> ScoreSystems { get; private set; }
        private LanguageHandler()
        {
        }

        /// <summary>
        /// The code is lowered with invariant rules first, so "EN" and "en" select the same case.
        /// With an unrecognised code such as "de", the result has an empty ScoreSystems list. Pages
        /// can then still be summarised with the generic helpers but receive no scores. Each case
        /// returns directly, so a matched language never reaches the generic handler at the end.
        /// </summary>
        public static LanguageHandler GetLanguageHandler(string language)
        {
            language = language.ToLowerInvariant();
            List<IScoreSystem> scoreSystems = new List<IScoreSystem>();
            switch (language)
            {
                case "en":
                    // The order in which systems are added here is the order in which Compute
                    // scores each page with them. It is also the order in which their histograms
                    // are finalised.
                    scoreSystems.Add(new FleschReadingEase());
                    scoreSystems.Add(new FleschKincaid());
                    scoreSystems.Add(new AutomatedReadabilityIndex());
                    scoreSystems.Add(new ColemanLiauIndex());
                    scoreSystems.Add(new GunningFogIndex());
                    scoreSystems.Add(new Smog());
                    scoreSystems.Add(new AverageReadingLevel());
                    return new LanguageHandler()
                    {
                        SyllablesCounter = new SyllablesCounterEN(),
                        AbbreviationChecker = new AbbreviationCheckerEN(),
                        ScoreSystems = scoreSystems
                    };
                case "it":
                    scoreSystems.Add(new BrameVel.BL.Readability.ScoreSystems.IT.FleschVaccaFranchina1972());
                    scoreSystems.Add(new BrameVel.BL.Readability.ScoreSystems.IT.FleschVaccaFranchina1986());
                    scoreSystems.Add(new BrameVel.BL.Readability.ScoreSystems.IT.Gulpease());
                    return new LanguageHandler()
                    {
                        SyllablesCounter = new SyllablesCounterIT(),
                        AbbreviationChecker = new AbbreviationCheckerIT(),
                        ScoreSystems = scoreSystems
                    };
                case "fr":
                    scoreSystems.Add(new BrameVel.BL.Readability.ScoreSystems.FR.KandelMoles());
                    scoreSystems.Add(new BrameVel.BL.Readability.ScoreSystems.FR.SzigrisztFR());
                    return new LanguageHandler()
                    {
                        SyllablesCounter = new SyllablesCounterFR(),
                        AbbreviationChecker = new AbbreviationCheckerFR(),
                        ScoreSystems = scoreSystems
                    };
                case "es":
                    scoreSystems.Add(new BrameVel.BL.Readability.ScoreSystems.ES.Huerta());
                    scoreSystems.Add(new BrameVel.BL.Readability.ScoreSystems.ES.SzigrisztES());
                    return new LanguageHandler()
                    {
                        SyllablesCounter = new SyllablesCounterES(),
                        AbbreviationChecker = new AbbreviationCheckerES(),
                        ScoreSystems = scoreSystems
                    };
            }
            return new LanguageHandler()
            {
                SyllablesCounter = new SyllablesCounterGeneric(),
                AbbreviationChecker = new AbbreviationCheckerGeneric(),
                ScoreSystems = scoreSystems
            };
        }

    }



}
