/*
 * Builds tries from string sequences or dictionaries, offers substring lookup as an extension on
 * the string, and adds values to a dictionary of hash sets. Each builder creates an empty Trie and
 * calls Add once per source item, in enumeration order.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.Spider.DataStructures
{
    public static class TrieExtension
    {
        public static Trie<TValue> ToTrie<TValue>(this IEnumerable<string> src, Func<string, int, TValue> selector)
        {
            Trie<TValue> trie = new Trie<TValue>();
            int i = 0;
            foreach (string s in src)
            {
                // The selector gets each string with its zero-based position, so for "a" then "b"
                // the values come from selector("a", 0) and selector("b", 1).
                trie.Add(s, selector(s, i++));
            }
            return trie;
        }

        public static Trie<TValue> ToTrie<TValue>(this Dictionary<string, TValue> src)
        {
            Trie<TValue> trie = new Trie<TValue>();
            foreach (KeyValuePair<string, TValue> item in src)
            {
                trie.Add(item.Key, item.Value);
            }
            return trie;
        }

        public static IEnumerable<TValue> AllSubstringValues<TValue>(this string s, Trie<TValue> trie)
        {
            return trie.AllSubstringValues(s, false);
        }

        public static void AddToValueHashset<TKey, TValue>(this Dictionary<TKey, HashSet<TValue>> d, TKey k, TValue v)
        {
            HashSet<TValue> hs;
            if (d.TryGetValue(k, out hs))
            {
                hs.Add(v);
                return;
            }
            d.Add(k, new HashSet<TValue>() { v });
        }
    }
}
