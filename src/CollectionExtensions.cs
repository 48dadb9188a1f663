/*
 * Extension helpers for collections: a pair of methods that write a dictionary to a delimited
 * string and read a string-to-bool dictionary back from one, a null-or-empty test, and a key-based
 * distinct filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class CollectionExtensions
{
    /// <summary>
    /// Each pair is written as key, delimiter, value, delimiter, so {a:true} gives "a=True," with a
    /// trailing pair delimiter. Every key and value must be non-null, and neither may contain
    /// either delimiter.
    /// </summary>
    public static string ToSavableString<TKey, TValue>(this System.Collections.Generic.IDictionary<TKey, TValue> dictionary, char keyValueDelim = '=', char pairDelim = ',')
    {
        var str = string.Empty;
        foreach (var eachPair in dictionary)
        {
            str += string.Format("{0}{1}{2}{3}", eachPair.Key.ToString(), keyValueDelim, eachPair.Value.ToString(), pairDelim);
        }

        return str;
    }

    public static Dictionary<string, bool> ToDictionaryOfStringAndBool(this string str, char keyValueDelim = '=', char pairDelim = ',')
    {
        var dictionary = new Dictionary<string, bool>();
        // RemoveEmptyEntries drops the empty token after the trailing delimiter, so
        // "a=True,b=False," splits into four tokens that pair up. A duplicate key makes Add throw,
        // and a value that is not a boolean makes bool.Parse throw FormatException.
        var strs = str.Split(new[] { keyValueDelim, pairDelim }, StringSplitOptions.RemoveEmptyEntries);
        for (var i = 0; i < strs.Length; i += 2)
        {
            var key = strs[i];
            var value = strs[i + 1];
            bool val = bool.Parse(value);
            dictionary.Add(key, val);
        }

        return dictionary;
    }

    public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
    {
        if (enumerable == null || !enumerable.Any())
        {
            return true;
        }

        return false;
    }

    public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
    {
        HashSet<TKey> known = new HashSet<TKey>();
        // Filtering is deferred, so keys are recorded only while the result is enumerated; for
        // each key, the first element is the one kept.
        return source.Where(element => known.Add(keySelector(element)));
    }
}
