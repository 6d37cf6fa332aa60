/*
 * Adds an IsNullOrEmpty extension that treats a null sequence as empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Collections.Generic
{
    public static class EnumerableEX
    {
        /// <summary>
        /// Determines whether the IEnumerable value is Null or Empty
        /// </summary>
        public static bool IsNullOrEmpty<TSource>(this IEnumerable<TSource> src)
        {
            if (src == null)
            {
                return true;
            }

            // Collections report their Count directly, so the sequence is not enumerated; other
            // sequences fall back to Any, which reads at most one element.
            var srcCollection = src as ICollection<TSource>;
            if (srcCollection != null)
            {
                return srcCollection.Count == 0;
            }
            return !src.Any();
        }
    }
}
