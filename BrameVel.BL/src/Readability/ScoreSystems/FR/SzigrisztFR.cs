/*
 * Computes a French ease score that weights syllables per word and words per sentence, rounded to
 * whole numbers by default; Decorate stores it as FR_Szigriszt.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems.FR
{
    public class SzigrisztFR : IScoreSystem
    {
        private int nDigits;

        public SzigrisztFR(int nDigits = 0)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // 150 syllables, 100 words and 5 sentences give 207 − 111.3 − 19.24 = 76.46, shown as
            // 76.
            double ret = 207.0 - 74.2 * (textSummary.Syllables / (double)textSummary.Words) - 0.962 * (textSummary.Words / (double)textSummary.Sentences);
                  
            return Math.Round(ret, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary textSummary)
        {
            double ret = Compute(textSummary);
            item.FR_Szigriszt = ret;
            return ret;
        }
    }
}
