// Stand-in for the host framework's extension methods on framework types (the plug-in calls them on lists,
// dictionaries and sequences): a plain replacement written from the plug-in's calls.
using System.Collections.Generic;

namespace NationalInstruments
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            yield return item;
        }

        public static void ForEach<T>(this IEnumerable<T> items, System.Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        public static int RemoveWhere<T>(this List<T> items, System.Predicate<T> match)
        {
            return items.RemoveAll(match);
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            return dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
        }
    }
}
