/*
 * Computes a French Flesch-style ease score from words per sentence and syllables per word,
 * rounded to whole numbers by default; Decorate stores it as FR_KandelMoles.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems.FR
{
    public class KandelMoles : IScoreSystem
    {
        private int nDigits;

        public KandelMoles(int nDigits = 0)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }
        public double Compute(TextSummary textSummary)
        {
            // 100 words, 5 sentences and 150 syllables give 207 − 20.3 − 110.4 = 76.3, shown as
            // 76.
            double ret =
                207.0
                - 1.015 * (textSummary.Words / (double)textSummary.Sentences)
                - 73.6 * (textSummary.Syllables / (double)textSummary.Words);

            return Math.Round(ret, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double ret = Compute(summary);
            item.FR_KandelMoles = ret;
            return ret;
        }
    }
}
