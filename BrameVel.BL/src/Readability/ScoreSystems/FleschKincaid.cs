/*
 * Computes the Flesch-Kincaid grade from words per sentence and syllables per word; Decorate
 * stores it on the item as EN_FleschKincaid.
 */
using System;

namespace BrameVel.BL.Readability.ScoreSystems
{
    // FRE and FK en US https://en.wikipedia.org/wiki/Flesch%E2%80%93Kincaid_readability_tests

    public class FleschKincaid : IScoreSystem
    {
        /// <summary>
        /// Number of decimal places, kept between 0 and 2 by the constructor.
        /// </summary>
        private int nDigits;

        public FleschKincaid(int nDigits = 1)
        {
            if (nDigits < 0)
                nDigits = 0;
            if (nDigits > 2)
                nDigits = 2;
            this.nDigits = nDigits;
        }

        public double Compute(TextSummary textSummary)
        {
            // 100 words, 5 sentences and 150 syllables give 7.8 + 17.7 − 15.59 = 9.91.
            double ret =
            0.39 * (textSummary.Words / (double)textSummary.Sentences) +
            11.8 * (textSummary.Syllables / (double)textSummary.Words) - 15.59;

            return Math.Round(ret, nDigits);
        }

        public double Decorate(ReadabilityItem item, TextSummary summary)
        {
            double ret = Compute(summary);
            item.EN_FleschKincaid = ret;
            return ret;
        }
    }
}
