/*
 * Computes the Spanish Szigriszt score from syllables per word and words per sentence, rounded to
 * 0–2 digits, and stores it in ES_Szigriszt.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems.ES
{
	public class SzigrisztES : IScoreSystem
	{
		private int nDigits;

		public SzigrisztES(int nDigits = 0)
		{
			if (nDigits < 0) nDigits = 0;
			if (nDigits > 2) nDigits = 2;
			this.nDigits = nDigits;
		}

		public double Compute(TextSummary textSummary)
		{
			// With 150 syllables, 100 words and 5 sentences: 207 − 93.45 − 20 = 93.55, which
			// rounds to 94. Zero words or sentences give NaN or infinity, not an exception.
			var value = 207 - (62.3 * ((double)textSummary.Syllables / (double)textSummary.Words)) - ((double)textSummary.Words / (double)textSummary.Sentences);
			return Math.Round(value, nDigits);
		}

		public double Decorate(ReadabilityItem item, TextSummary textSummary)
		{
			var value = this.Compute(textSummary);
			item.ES_Szigriszt = value;
			return value;
		}
	}
}
