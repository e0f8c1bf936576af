/*
 * The crawl frontier: a first-in first-out queue of URLs to fetch, with a set of their keys so
 * that "is this URL already queued?" costs one lookup. The key function maps a URL to the form
 * under which two addresses count as the same page. All members are thread-safe.
 */
namespace BrameVel.Spider.DataStructures
{
    using System;
    using System.Collections.Generic;

    public class QueueFastContains
    {
        private readonly Queue<QueuedUri> queue = new Queue<QueuedUri>();
        private readonly HashSet<string> keys = new HashSet<string>();
        private readonly Func<Uri, string> keyOf;
        private readonly object sync = new object();

        public QueueFastContains(Func<Uri, string> keyOf)
        {
            this.keyOf = keyOf;
        }

        public int Count
        {
            get { lock (sync) return queue.Count; }
        }

        /// <summary>
        /// False, and nothing queued, when a URL with the same key is already waiting.
        /// </summary>
        public bool Enqueue(QueuedUri item)
        {
            lock (sync)
            {
                if (!keys.Add(keyOf(item.Url)))
                    return false;
                queue.Enqueue(item);
                return true;
            }
        }

        /// <summary>
        /// The dequeued URL's key leaves the set, so it no longer counts as queued.
        /// </summary>
        public bool TryDequeue(out QueuedUri item)
        {
            lock (sync)
            {
                item = null;
                if (queue.Count == 0)
                    return false;
                item = queue.Dequeue();
                keys.Remove(keyOf(item.Url));
                return true;
            }
        }

        public bool ContainsUrl(Uri url)
        {
            lock (sync) return keys.Contains(keyOf(url));
        }
    }
}
