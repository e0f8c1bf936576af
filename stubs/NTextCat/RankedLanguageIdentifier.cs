/*
 * Stands in for NTextCat's ranked language identifier, which no package registry serves. The
 * factory reads a profile of languages, each a list of its most frequent letter n-grams (1 to 3
 * letters, words padded with '_') in rank order:
 *   <languageModels><languageModel language="en">e t o h ... the ...</languageModel>...</languageModels>
 * Identify ranks the text's own n-grams the same way and orders the languages by the out-of-place
 * distance between the two rankings (Cavnar and Trenkle), the closest first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace NTextCat
{
    public class LanguageInfo
    {
        public LanguageInfo(string iso639_3)
        {
            Iso639_3 = iso639_3;
        }

        /// <summary>
        /// The language code the profile files the model under.
        /// </summary>
        public string Iso639_3 { get; private set; }
    }

    public class RankedLanguageIdentifierFactory
    {
        public RankedLanguageIdentifier Load(Stream stream)
        {
            var models = new List<Tuple<LanguageInfo, Dictionary<string, int>>>();
            foreach (XElement model in XDocument.Load(stream).Root.Elements("languageModel"))
            {
                string[] grams = model.Value.Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                var ranks = new Dictionary<string, int>(StringComparer.Ordinal);
                for (int i = 0; i < grams.Length; i++)
                {
                    if (!ranks.ContainsKey(grams[i]))
                        ranks[grams[i]] = i;
                }
                models.Add(Tuple.Create(new LanguageInfo((string)model.Attribute("language")), ranks));
            }
            return new RankedLanguageIdentifier(models);
        }
    }

    public class RankedLanguageIdentifier
    {
        private const int MaxGrams = 300;
        private readonly List<Tuple<LanguageInfo, Dictionary<string, int>>> models;

        internal RankedLanguageIdentifier(List<Tuple<LanguageInfo, Dictionary<string, int>>> models)
        {
            this.models = models;
        }

        /// <summary>
        /// Every language of the profile with its distance from the text, the closest first; a
        /// text without letters gives an empty list.
        /// </summary>
        public IEnumerable<Tuple<LanguageInfo, double>> Identify(string text)
        {
            List<string> textGrams = RankGrams(text);
            if (textGrams.Count == 0)
                return new List<Tuple<LanguageInfo, double>>();
            return models
                .Select(m => Tuple.Create(m.Item1, Distance(textGrams, m.Item2)))
                .OrderBy(t => t.Item2)
                .ToList();
        }

        private static double Distance(List<string> textGrams, Dictionary<string, int> ranks)
        {
            double distance = 0;
            for (int i = 0; i < textGrams.Count; i++)
            {
                int rank;
                distance += ranks.TryGetValue(textGrams[i], out rank) ? Math.Abs(rank - i) : MaxGrams;
            }
            return distance;
        }

        private static List<string> RankGrams(string text)
        {
            var counts = new Dictionary<string, int>(StringComparer.Ordinal);
            var word = new StringBuilder();
            foreach (char c in (text ?? string.Empty).ToLowerInvariant() + " ")
            {
                if (char.IsLetter(c))
                {
                    word.Append(c);
                    continue;
                }
                if (word.Length > 0)
                    CountGrams("_" + word + "_", counts);
                word.Clear();
            }
            return counts.OrderByDescending(kv => kv.Value).ThenBy(kv => kv.Key, StringComparer.Ordinal)
                .Take(MaxGrams).Select(kv => kv.Key).ToList();
        }

        private static void CountGrams(string padded, Dictionary<string, int> counts)
        {
            for (int n = 1; n <= 3; n++)
            {
                for (int i = 0; i + n <= padded.Length; i++)
                {
                    string gram = padded.Substring(i, n);
                    if (gram == "_")
                        continue;
                    int count;
                    counts.TryGetValue(gram, out count);
                    counts[gram] = count + 1;
                }
            }
        }
    }
}
