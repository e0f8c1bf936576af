/*
 * Computes the Huerta score from syllables per word and sentences per word, rounded to 0–2 digits,
 * and Decorate stores it in ES_Huerta.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems.ES
{
	public class Huerta : IScoreSystem
	{
		private int nDigits;

		public Huerta(int nDigits = 0)
		{
			if (nDigits < 0) nDigits = 0;
			if (nDigits > 2) nDigits = 2;
			this.nDigits = nDigits;
		}

		public double Compute(TextSummary textSummary)
		{
			// With 150 syllables, 100 words and 5 sentences: 206.84 − 90 − 5.1 = 111.74, which
			// rounds to 112.
			var value = 206.84 - (60 * ((double)textSummary.Syllables / (double)textSummary.Words)) - (102 * ((double)textSummary.Sentences / (double)textSummary.Words));
			return Math.Round(value, nDigits);
		}

		public double Decorate(ReadabilityItem item, TextSummary textSummary)
		{
			var value = this.Compute(textSummary);
			item.ES_Huerta = value;
			return value;
		}
	}
}
