/*
 * Computes a Spanish ease score from syllables per word and words per sentence, rounded to whole
 * numbers by default; Decorate stores it as ES_Szigriszt.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems.ES
{
    public class SzigrisztES : IScoreSystem
    {
        private int nDigits;

        public SzigrisztES(int nDigits = 0)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // 200 syllables, 100 words and 5 sentences give 207 − 124.6 − 20 = 62.4, shown as 62.
            double ret = 207.0 - 62.3 * (textSummary.Syllables / (double)textSummary.Words) - (textSummary.Words / (double)textSummary.Sentences);
            return Math.Round(ret, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary textSummary)
        {
            double ret = Compute(textSummary);
            item.ES_Szigriszt = ret;
            return ret;
        }
    }
}
