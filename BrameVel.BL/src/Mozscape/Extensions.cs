using System;
using System.Collections.Generic;
using System.Linq;


namespace BrameVel.BL.Mozscape
{
    internal static class Extensions
    {
        /// <summary>
        /// Batches the source sequence into sized buckets.
        /// </summary>
        /// <typeparam name="TSource">Type of elements in <paramref name="source"/> sequence.</typeparam>
        /// <param name="source">The source sequence.</param>
        /// <param name="chunkSize">Size of buckets.</param>
        /// <returns>A sequence of equally sized buckets containing elements of the source collection.</returns>
        /// <remarks>
        /// This operator uses deferred execution and streams its results (buckets and bucket content).
        /// </remarks>
        public static IEnumerable<IEnumerable<TSource>> Chunks<TSource>(this IEnumerable<TSource> source, int chunkSize)
        {
            // Rejecting zero and negative sizes up front keeps Take from yielding empty buckets
            // forever, since Skip(0) would never shrink the source.
            if (chunkSize <= 0)
            {
                throw new ArgumentException("Chunk size must be greater than zero.", "chunkSize");
            }

            // Each pass re-enumerates the source from its start through all earlier Skip calls, so
            // a source that is costly or not repeatable is read many times; a 10-element source
            // with size 4 gives buckets of 4, 4 and 2.
            while (source.Any())
            {
                // The bucket is lazy: it is only filled when the caller enumerates it.
                yield return source.Take(chunkSize);
                source = source.Skip(chunkSize);
            }
        }
    }
}
