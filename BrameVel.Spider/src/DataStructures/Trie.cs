/*
 * A prefix tree of string keys, each carrying a value. AllSubstringValues walks the tree from every
 * position of a text and returns the value of each key found there, so one pass finds every key
 * that occurs anywhere in the text.
 */
namespace BrameVel.Spider.DataStructures
{
    using System.Collections.Generic;

    public class Trie<TValue>
    {
        private class Node
        {
            public readonly Dictionary<char, Node> Children = new Dictionary<char, Node>();
            public bool HasValue;
            public TValue Value;
        }

        private readonly Node root = new Node();

        /// <summary>
        /// Adding a key again replaces its value. An empty key is ignored.
        /// </summary>
        public void Add(string key, TValue value)
        {
            if (string.IsNullOrEmpty(key))
                return;
            Node node = root;
            foreach (char c in key)
            {
                if (!node.Children.TryGetValue(c, out Node next))
                {
                    next = new Node();
                    node.Children.Add(c, next);
                }
                node = next;
            }
            node.HasValue = true;
            node.Value = value;
        }

        /// <summary>
        /// One value per occurrence, in order of the position where the key starts (shorter keys
        /// first at one position). With ignoreCase the text is lower-cased (invariant) first, so
        /// the keys must be lower-case.
        /// </summary>
        public IEnumerable<TValue> AllSubstringValues(string text, bool ignoreCase)
        {
            if (string.IsNullOrEmpty(text))
                yield break;
            if (ignoreCase)
                text = text.ToLowerInvariant();
            for (int start = 0; start < text.Length; start++)
            {
                Node node = root;
                for (int i = start; i < text.Length; i++)
                {
                    if (!node.Children.TryGetValue(text[i], out node))
                        break;
                    if (node.HasValue)
                        yield return node.Value;
                }
            }
        }
    }
}
