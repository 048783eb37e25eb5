// Stand-in for the maker's BRIVIRIO.Utility library (not available): written from its callers in this project.
namespace BRIVIRIO.Utility
{
    public static class CollectionExtension
    {
        /// <summary>
        /// The 32 bits of the number, lowest first.
        /// </summary>
        public static int[] ToBitArray(this int value)
        {
            return Enumerable.Range(0, 32).Select(s => (value >> s) & 1).ToArray();
        }

        /// <summary>
        /// Whether two items have the same key.
        /// </summary>
        public static bool HasDuplication<T, TKey>(this IEnumerable<T> items, Func<T, TKey> keySelector)
        {
            var keys = items.Select(keySelector).ToList();
            return keys.Distinct().Count() != keys.Count;
        }
    }
}
