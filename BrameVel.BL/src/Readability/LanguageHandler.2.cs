/*
 * Picks the syllable counter, abbreviation checker and readability score systems for a text
 * language code. GetLanguageHandler is the only way to get an instance, and each call builds fresh
 * objects. The code is lowercased first, so "EN" and "en" give the same handler, and a null code
 * throws when it is lowercased. ReadabilitySuggestions.Compute passes the handler to
 * TextSummary.Parse and runs each listed score system on every page.
 */
using System.Collections.Generic;
using BrameVel.BL.Readability.Abbreviations;
using BrameVel.BL.Readability.ScoreSystems;
using BrameVel.BL.Readability.ScoreSystems.ES;
using BrameVel.BL.Readability.ScoreSystems.FR;
using BrameVel.BL.Readability.ScoreSystems.IT;
using BrameVel.BL.Readability.SyllableCounters;
using BrameVel.BL.Readability.Texts;

namespace BrameVel.BL.Readability
{
	public class LanguageHandler
	{
		public ISyllablesCounter SyllablesCounter
		{
			get;
			private set;
		}

		public IAbbreviationChecker AbbreviationChecker
		{
			get;
			private set;
		}

		public List<IScoreSystem> ScoreSystems
		{
			get;
			private set;
		}

		/// <summary>
		/// Private so that instances come only from GetLanguageHandler, whose object initializers
		/// fill the private setters.
		/// </summary>
		private LanguageHandler()
		{
		}

		///-----------------------------------------------------------------
		/// <summary>
		/// Return the specified language handler
		/// </summary>
		/// <param name="language">A 2-letters language code</param>
		///-----------------------------------------------------------------
		public static LanguageHandler GetLanguageHandler(string language)
		{
			// Get a lowercase string
			language = language.ToLowerInvariant();

			// List of readability score systems
			var scoreSystems = new List<IScoreSystem>();

			// The language handler
			switch (language)
			{
				case "en":
					// Every English system gets 0 digits, so each score is rounded to a whole
					// number.
					scoreSystems.Add(new FleschReadingEase(0));
					scoreSystems.Add(new FleschKincaid(0));
					scoreSystems.Add(new AutomatedReadabilityIndex(0));
					scoreSystems.Add(new ColemanLiauIndex(0));
					scoreSystems.Add(new GunningFogIndex(0));
					scoreSystems.Add(new Smog(0));
					// Only the final average is rounded to 0 digits; AverageReadingLevel averages
					// its own 2-digit instances internally.
					scoreSystems.Add(new AverageReadingLevel(0));
					return new LanguageHandler
					{
						SyllablesCounter = new SyllablesCounterEN(),
						AbbreviationChecker = new AbbreviationCheckerEN(),
						ScoreSystems = scoreSystems
					};

				case "it":
					scoreSystems.Add(new FleschVaccaFranchina1972());
					scoreSystems.Add(new FleschVaccaFranchina1986(0));
					scoreSystems.Add(new Gulpease());
					return new LanguageHandler
					{
						SyllablesCounter = new SyllablesCounterIT(),
						AbbreviationChecker = new AbbreviationCheckerIT(),
						ScoreSystems = scoreSystems
					};

				case "fr":
					scoreSystems.Add(new KandelMoles(0));
					scoreSystems.Add(new SzigrisztFR(0));
					return new LanguageHandler
					{
						SyllablesCounter = new SyllablesCounterFR(),
						AbbreviationChecker = new AbbreviationCheckerFR(),
						ScoreSystems = scoreSystems
					};

				case "es":
					scoreSystems.Add(new Huerta(0));
					scoreSystems.Add(new SzigrisztES(0));
					return new LanguageHandler
					{
						SyllablesCounter = new SyllablesCounterES(),
						AbbreviationChecker = new AbbreviationCheckerES(),
						ScoreSystems = scoreSystems,
					};

				// Any other code, including an empty string, gets the generic helpers and an empty
				// score list. Compute then records only the word, sentence and letter histograms
				// for each page.
				default:
					return new LanguageHandler
					{
						SyllablesCounter = new SyllablesCounterGeneric(),
						AbbreviationChecker = new AbbreviationCheckerGeneric(),
						ScoreSystems = scoreSystems
					};
			}
		}
	}
}
