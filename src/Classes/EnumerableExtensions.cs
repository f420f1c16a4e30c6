using System.Collections.Generic;

namespace ElveBex.Classes
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Takes all elements in the source sequence except for the last element.
        /// </summary>
        /// <typeparam name="T">Element type of <paramref name="source"/>.</typeparam>
        /// <param name="source">An implementation of <see cref="IEnumerable{T}"/> to take from.</param>
        /// <returns>A sequence containing all source sequence elements
        /// except for the last one.</returns>
        public static IEnumerable<T> TakeAllButLast<T>(this IEnumerable<T> source)
        {
            // The enumerator is disposed even when the caller stops early. An empty or
            // single-element source yields nothing.
            using (var e = source.GetEnumerator())
            {
                if (e.MoveNext())
                {
                    for (bool moveNext = true; moveNext; )
                    {
                        T value = e.Current;
                        // The element is held until the next MoveNext succeeds, so the final one
                        // is never yielded and the source is walked only once.
                        moveNext = e.MoveNext();
                        if (moveNext)
                            yield return value;
                    }
                }
            }
        }
    }
}
