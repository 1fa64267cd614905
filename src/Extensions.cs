using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Extensions
{
    /// <summary>
    /// Get a random first element of a list or a default one
    /// </summary>
    public static T RandomFirst<T>(this IEnumerable<T> source, Func<T, bool> predicate)
    {
        // Shuffles the matches by random Guid order, so every matching element is equally likely;
        // returns default(T) when nothing matches.
        return source.Where(predicate).OrderBy(i => Guid.NewGuid()).FirstOrDefault();
    }

    public static int FirstIndexMatch<T>(this IEnumerable<T> items, Func<T, bool> matchCondition)
    {
        int index = 0;
        foreach (var item in items)
        {
            if (matchCondition(item))
                return index;

            index++;
        }

        // -1 means no item matched, including an empty sequence; the index counts items in
        // enumeration order.
        return -1;
    }
}
