/*
 * Stands in for the syntax highlighting of ICSharpCode.TextEditor, which no package registry
 * serves. Providers list syntax modes (SyntaxModes.xml: <Mode file name/>) and open
 * their definitions (.xshd: a SyntaxDefinition with Digits and a main RuleSet of Spans, with Begin
 * and End, and KeyWords). HighlightingManager finds a mode by name and reads it into a
 * HighlightingStrategy, which splits each line into coloured runs. Nested rule sets are not
 * followed: a span is drawn whole in its own colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;

namespace ICSharpCode.TextEditor.Document
{
    public interface ISyntaxModeFileProvider
    {
        ICollection<SyntaxMode> SyntaxModes { get; }
        XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode);
        void UpdateSyntaxModeList();
    }

    public class SyntaxMode
    {
        internal SyntaxMode(string fileName, string name)
        {
            FileName = fileName;
            Name = name;
        }

        public string FileName { get; }

        internal string Name { get; }

        /// <summary>Reads the Mode entries of a SyntaxModes.xml index.</summary>
        public static List<SyntaxMode> GetSyntaxModes(Stream xmlSyntaxModeStream)
        {
            var modes = new List<SyntaxMode>();
            var doc = new XmlDocument();
            doc.Load(xmlSyntaxModeStream);
            // The library also reads each Mode's extensions attribute to map file extensions to
            // modes. This stub keeps only file and name.
            foreach (XmlElement mode in doc.GetElementsByTagName("Mode"))
                modes.Add(new SyntaxMode(mode.GetAttribute("file"), mode.GetAttribute("name")));
            return modes;
        }
    }

    public class HighlightingManager
    {
        private readonly List<ISyntaxModeFileProvider> providers = new List<ISyntaxModeFileProvider>();
        private readonly Dictionary<string, HighlightingStrategy> loaded =
            new Dictionary<string, HighlightingStrategy>(StringComparer.OrdinalIgnoreCase);

        public static HighlightingManager Manager { get; } = new HighlightingManager();

        public void AddSyntaxModeFileProvider(ISyntaxModeFileProvider syntaxModeFileProvider)
        {
            // In the library, a provider's modes are registered as soon as it is added, and a
            // later provider's mode replaces an earlier one of the same name. Here, modes are
            // looked up only in FindHighlighter, and the first provider in adding order wins.
            providers.Add(syntaxModeFileProvider);
        }

        /// <summary>The strategy of the mode of that name, or null when no provider has it.</summary>
        internal HighlightingStrategy FindHighlighter(string name)
        {
            HighlightingStrategy strategy;
            if (name == null)
                return null;
            if (loaded.TryGetValue(name, out strategy))
                return strategy;
            foreach (ISyntaxModeFileProvider provider in providers)
            {
                SyntaxMode mode = provider.SyntaxModes.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));
                if (mode == null)
                    continue;
                using (XmlTextReader reader = provider.GetSyntaxModeFile(mode))
                    strategy = HighlightingStrategy.Load(reader);
                break;
            }
            // A name that no provider has is cached as null, so it stays null even if a provider
            // that has it is added later. The library returns its default highlighting for an
            // unknown name instead of null.
            loaded[name] = strategy;
            return strategy;
        }
    }

    internal class HighlightStyle
    {
        public Color Color;
        public bool Bold;
        public bool Italic;

        public static HighlightStyle From(XmlElement e)
        {
            return new HighlightStyle
            {
                Color = ParseColor(e.GetAttribute("color")),
                Bold = e.GetAttribute("bold") == "true",
                Italic = e.GetAttribute("italic") == "true"
            };
        }

        /// <summary>"#RRGGBB", "SystemColors.Name" or a colour name; empty for none.</summary>
        private static Color ParseColor(string value)
        {
            if (string.IsNullOrEmpty(value))
                return Color.Empty;
            if (value.StartsWith("#"))
                return ColorTranslator.FromHtml(value);
            if (value.StartsWith("SystemColors."))
                value = value.Substring("SystemColors.".Length);
            return Color.FromName(value);
        }
    }

    /// <summary>A run of one line drawn in one style; a null style is plain text.</summary>
    internal struct HighlightRun
    {
        public int Start;
        public int Length;
        public HighlightStyle Style;
    }

    internal class HighlightingStrategy
    {
        private class Span
        {
            public string Begin;
            public string End;
            public bool StopAtEol;
            public HighlightStyle Style;
        }

        private readonly List<Span> spans = new List<Span>();
        private readonly Dictionary<string, HighlightStyle> keywords = new Dictionary<string, HighlightStyle>();
        private HighlightStyle digits;
        private string delimiters = " \t";
        private bool ignoreCase;

        public static HighlightingStrategy Load(XmlReader reader)
        {
            var doc = new XmlDocument();
            doc.Load(reader);
            var strategy = new HighlightingStrategy();
            XmlElement digits = doc.GetElementsByTagName("Digits").OfType<XmlElement>().FirstOrDefault();
            if (digits != null)
                strategy.digits = HighlightStyle.From(digits);
            List<XmlElement> ruleSets = doc.GetElementsByTagName("RuleSet").OfType<XmlElement>().ToList();
            XmlElement main = ruleSets.FirstOrDefault(r => !r.HasAttribute("name")) ?? ruleSets.FirstOrDefault();
            if (main == null)
                return strategy;
            strategy.ignoreCase = main.GetAttribute("ignorecase") == "true";
            // Only Delimiters, Span and KeyWords are read. MarkPrevious and MarkFollowing, which
            // the library colours, are skipped.
            foreach (XmlElement e in main.ChildNodes.OfType<XmlElement>())
            {
                if (e.Name == "Delimiters")
                    strategy.delimiters += e.InnerText;
                else if (e.Name == "Span")
                    strategy.spans.Add(new Span
                    {
                        Begin = e["Begin"]?.InnerText ?? string.Empty,
                        End = e["End"]?.InnerText ?? string.Empty,
                        StopAtEol = e.GetAttribute("stopateol") == "true",
                        Style = HighlightStyle.From(e)
                    });
                else if (e.Name == "KeyWords")
                {
                    HighlightStyle style = HighlightStyle.From(e);
                    foreach (XmlElement key in e.GetElementsByTagName("Key"))
                        strategy.keywords[strategy.Key(key.GetAttribute("word"))] = style;
                }
            }
            strategy.spans.RemoveAll(s => s.Begin.Length == 0);
            return strategy;
        }

        private string Key(string word)
        {
            return ignoreCase ? word.ToLowerInvariant() : word;
        }

        private bool At(string line, int pos, string what)
        {
            return string.Compare(line, pos, what, 0, what.Length,
                ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0
                && pos + what.Length <= line.Length;
        }

        /// <summary>
        /// Splits one line into runs. openSpan is the span still open from the line before (-1
        /// for none) and comes back as the span still open at the line's end.
        /// </summary>
        public List<HighlightRun> MarkLine(string line, ref int openSpan)
        {
            var runs = new List<HighlightRun>();
            int pos = 0;
            while (pos < line.Length)
            {
                int start = pos;
                if (openSpan < 0)
                {
                    openSpan = spans.FindIndex(s => At(line, pos, s.Begin));
                    if (openSpan >= 0)
                        pos += spans[openSpan].Begin.Length;
                }
                if (openSpan >= 0)
                {
                    Span span = spans[openSpan];
                    // A span's escapecharacter attribute is not read, so an escaped End (such as
                    // \" inside a string) ends the span here, where the library would skip it.
                    int end = span.End.Length == 0 ? -1 : line.IndexOf(span.End, pos,
                        ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
                    if (end >= 0)
                    {
                        pos = end + span.End.Length;
                        openSpan = -1;
                    }
                    else
                    {
                        pos = line.Length;
                        if (span.StopAtEol || span.End.Length == 0)
                            openSpan = -1;
                    }
                    runs.Add(new HighlightRun { Start = start, Length = pos - start, Style = span.Style });
                    continue;
                }
                if (delimiters.IndexOf(line[pos]) >= 0)
                {
                    runs.Add(new HighlightRun { Start = pos, Length = 1 });
                    pos++;
                    continue;
                }
                while (pos < line.Length && delimiters.IndexOf(line[pos]) < 0 && !spans.Any(s => At(line, pos, s.Begin)))
                    pos++;
                if (pos == start)
                    pos++;
                string word = line.Substring(start, pos - start);
                HighlightStyle style;
                if (!keywords.TryGetValue(Key(word), out style) && char.IsDigit(word[0]))
                    style = digits;
                runs.Add(new HighlightRun { Start = start, Length = pos - start, Style = style });
            }
            return runs;
        }
    }
}
