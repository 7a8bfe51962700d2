/*
 * Null-tolerant helpers for arrays and sequences: equality, emptiness checks, removal by
 * predicate, per-item actions and wrapping a single item in an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.Utils
{
    public static class ArrayUtils
    {
        public static string[] Empty => Array.Empty<string>();

        public static bool AreEqual<T>(T[] a, T[] b)
        {
            // Two nulls count as equal and one null as unequal; otherwise elements are compared in
            // order with default equality.
            if (a == null || b == null)
                return a == b;

            return a.SequenceEqual(b);
        }

        public static bool IsNullOrEmpty<T>(this T[] array)
        {
            return array == null || array.Length == 0;
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            // Gives the same answer as IsNullOrEmpty on a sequence, so null counts as empty.
            return source == null || !source.Any();
        }

        public static void Remove<T>(List<T> list, Predicate<T> match)
        {
            list?.RemoveAll(match);
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            // Runs at once over the whole sequence, unlike a lazy query.
            foreach (var item in source)
                action(item);
        }

        public static T[] ToSingleArray<T>(this T item)
        {
            return new[] { item };
        }
    }
}
