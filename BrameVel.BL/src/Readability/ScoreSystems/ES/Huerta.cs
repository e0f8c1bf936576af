/*
 * Computes a Spanish ease score from syllables per word and sentences per word, rounded to whole
 * numbers by default; Decorate stores it as ES_Huerta.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems.ES
{
    public class Huerta : IScoreSystem
    {
        private int nDigits;

        public Huerta(int nDigits = 0)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }
        public double Compute(TextSummary textSummary)
        {
            // This formula uses sentences per word, not words per sentence: 200 syllables, 5
            // sentences and 100 words give 206.84 − 120 − 5.1 = 81.74, shown as 82.
            double ret =
                206.84
                - 60.0 * (textSummary.Syllables / (double)textSummary.Words)
                - 102.0 * (textSummary.Sentences / (double)textSummary.Words);

            return Math.Round(ret, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary textSummary)
        {
            double ret = Compute(textSummary);
            item.ES_Huerta = ret;
            return ret;
        }
    }
}
