/*
 * Computes the Gunning Fog grade from words per sentence and the share of words that have three or
 * more syllables, and stores it in Fog.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems
{
	public class GunningFogIndex : IScoreSystem
	{
		private readonly int nDigits;

		/// <summary>
		/// Defaults to 1 digit, clamped to the range 0–2.
		/// </summary>
		public GunningFogIndex(int nDigits = 1)
		{
			if (nDigits < 0) nDigits = 0;
			if (nDigits > 2) nDigits = 2;
			this.nDigits = nDigits;
		}

		public double Compute(TextSummary textSummary)
		{
			// With 100 words, 5 sentences and 10 complex words: 0.4 × (20 + 10) = 12.
			var value = 0.4 * (((double)textSummary.Words / (double)textSummary.Sentences) + 100 * ((double)textSummary.ComplexWords3Syllables / (double)textSummary.Words));
			return Math.Round(value, nDigits);
		}

		public double Decorate(ReadabilityItem item, TextSummary summary)
		{
			var value = this.Compute(summary);
			item.Fog = value;
			return value;
		}
	}
}
