/*
 * Splits a French word into written syllables. Each vowel group is a syllable nucleus; a single
 * consonant between two nuclei opens the next syllable, a cluster such as "bl", "tr" or "ch" is
 * kept whole in front of the next vowel, and other consonant runs are cut before their last
 * consonant. A final mute "e" or "es" after a consonant joins the previous syllable.
 */
using System.Collections.Generic;

namespace BrameVel.BL.Readability.SyllableCounters
{
    public static class Phono
    {
        static readonly string[] clusters = { "bl", "br", "cl", "cr", "dr", "fl", "fr", "gl", "gr", "pl", "pr", "tr", "vr", "ch", "ph", "th", "gn" };

        public static List<string> Syllabiser(string word)
        {
            List<string> syllables = new List<string>();
            string low = word.ToLowerInvariant();
            // Start index of each vowel group.
            List<int> nuclei = new List<int>();
            for (int i = 0; i < low.Length; i++)
            {
                if (IsVowel(low, i) && (i == 0 || !IsVowel(low, i - 1)))
                    nuclei.Add(i);
            }
            if (nuclei.Count == 0)
            {
                if (word.Length > 0)
                    syllables.Add(word);
                return syllables;
            }
            // A final mute ending after a consonant is no nucleus of its own.
            int last = nuclei[nuclei.Count - 1];
            if (nuclei.Count > 1 && last > 0 && !IsVowel(low, last - 1) && IsMuteEnding(low.Substring(last)))
                nuclei.RemoveAt(nuclei.Count - 1);

            int start = 0;
            for (int n = 1; n < nuclei.Count; n++)
            {
                int groupEnd = nuclei[n - 1];
                while (groupEnd < low.Length && IsVowel(low, groupEnd))
                    groupEnd++;
                int consonants = nuclei[n] - groupEnd;
                int cut;
                if (consonants <= 1)
                    cut = groupEnd;
                else if (IsCluster(low, nuclei[n] - 2))
                    cut = nuclei[n] - 2;
                else
                    cut = nuclei[n] - 1;
                syllables.Add(word.Substring(start, cut - start));
                start = cut;
            }
            syllables.Add(word.Substring(start));
            return syllables;
        }

        static bool IsVowel(string low, int i)
        {
            char c = low[i];
            // "y" counts as a vowel; "u" after "q" and "g" before e/i belong to the consonant.
            if (c == 'u' && i > 0 && (low[i - 1] == 'q' || (low[i - 1] == 'g' && i + 1 < low.Length && (low[i + 1] == 'e' || low[i + 1] == 'i'))))
                return false;
            return c == 'y' || c.IsVowel();
        }

        static bool IsCluster(string low, int i)
        {
            string pair = low.Substring(i, 2);
            foreach (string cluster in clusters)
            {
                if (pair == cluster)
                    return true;
            }
            return false;
        }

        static bool IsMuteEnding(string ending)
        {
            return ending == "e" || ending == "es";
        }
    }
}
