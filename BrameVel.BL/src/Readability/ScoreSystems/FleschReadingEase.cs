/*
 * Computes Flesch Reading Ease, where a higher value means easier text, rounded to whole numbers
 * by default; Decorate stores it as EN_FleschReadingEase.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems
{
    public class FleschReadingEase: IScoreSystem
    {
        private int nDigits;

        public FleschReadingEase(int nDigits = 0)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // 100 words, 5 sentences and 150 syllables give 206.835 − 20.3 − 126.9 = 59.635, shown
            // as 60 at the default of zero digits.
            double ret =
                206.835
                - 1.015 * (textSummary.Words / (double)textSummary.Sentences)
                - 84.6 * (textSummary.Syllables / (double)textSummary.Words);

            return Math.Round(ret, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double ret = Compute(summary);
            item.EN_FleschReadingEase = ret;
            return ret;
        }
    }
}
