/*
 * Builds Trie instances from a sequence or a dictionary, lets a string call a trie's substring
 * lookup, and grows a dictionary of hash sets one value at a time. These helpers keep no state of
 * their own.
 */
namespace BrameVel.Spider.DataStructures
{
    using System;
    using System.Collections.Generic;

    public static class TrieExtension
    {
        /// <summary>
        /// The selector gets each key and its zero-based position in enumeration order; for
        /// ["a","b"] it is called as selector("a",0) and then selector("b",1).
        /// </summary>
        public static Trie<TValue> ToTrie<TValue>(this IEnumerable<string> src, Func<string, int, TValue> selector)
        {
            Trie<TValue> res = new Trie<TValue>();
            int idx = 0;
            foreach (string k in src)
                res.Add(k, selector.Invoke(k, idx++));
            return res;
        }
        public static Trie<TValue> ToTrie<TValue>(this Dictionary<string, TValue> src)
        {
            Trie<TValue> res = new Trie<TValue>();
            foreach (KeyValuePair<string, TValue> kv in src)
                res.Add(kv.Key, kv.Value);
            return res;
        }
        public static IEnumerable<TValue> AllSubstringValues<TValue>(this string s, Trie<TValue> trie) => trie.AllSubstringValues(s, false);
        /// <summary>
        /// The first value for a key creates that key's set; a value already in the set is ignored
        /// by HashSet.
        /// </summary>
        public static void AddToValueHashset<TKey, TValue>(this Dictionary<TKey, HashSet<TValue>> d, TKey k, TValue v)
        {
            if (d.TryGetValue(k, out HashSet<TValue> hs))
                hs.Add(v);
            else
                d.Add(k, new HashSet<TValue> { v });
        }
    }
}
