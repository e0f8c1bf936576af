/*
 * Computes the French Szigriszt score from syllables per word and words per sentence, rounded to
 * 0–2 digits, and Decorate stores it in FR_Szigriszt.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems.FR
{
	public class SzigrisztFR : IScoreSystem
	{
		private int nDigits;

		public SzigrisztFR(int nDigits = 0)
		{
			if (nDigits < 0) nDigits = 0;
			if (nDigits > 2) nDigits = 2;
			this.nDigits = nDigits;
		}

		public double Compute(TextSummary textSummary)
		{
			// With 150 syllables, 100 words and 5 sentences: 207 − 111.3 − 19.24 = 76.46, which
			// rounds to 76.
			var value = 207 - (74.2 * ((double)textSummary.Syllables / (double)textSummary.Words)) - (0.962 * ((double)textSummary.Words / (double)textSummary.Sentences));
			return Math.Round(value, nDigits);
		}

		public double Decorate(ReadabilityItem item, TextSummary textSummary)
		{
			var value = this.Compute(textSummary);
			item.FR_Szigriszt = value;
			return value;
		}
	}
}
