/*
 * Treats a dynamic value as a sequence to find a match's position, run an action per item, get the
 * first match or test for any, and probes an indexer for a key.
 */
using System.Collections;

namespace AlvaRix.Utilities;

public static class DynamicHelper
{
    public static int ForIndex(dynamic data, Func<dynamic, bool> predicate)
    {
        if (data is not IEnumerable items)
            return -1;

        // Gives the zero-based position of the first item the predicate accepts, or -1 when none
        // does or the input is not enumerable.
        var output = 0;
        foreach (dynamic item in items)
        {
            if (predicate(item))
                return output;
            output++;
        }

        return -1;
    }


    public static void ForEach(this object data, Action<dynamic> action)
    {
        if (data is not IEnumerable items)
            return;
        foreach (dynamic item in items)
            action(item);
    }


    public static dynamic? FirstDynamic(dynamic data, Func<dynamic, bool> predicate)
    {
        if (data is not IEnumerable items)
            return null;

        foreach (dynamic item in items)
            if (predicate(item))
                return item;

        // An enumerable with no match throws, unlike non-enumerable input, which returns null.
        throw new KeyNotFoundException();
    }


    public static bool Any(dynamic data, Func<dynamic, bool> predicate)
    {
        if (data is not IEnumerable items)
            return false;
        foreach (dynamic? item in items)
            if (predicate(item))
                return true;

        return false;
    }


    public static bool ExistProperty(dynamic data, string propertyName)
    {
        try
        {
            // A stored null counts as missing, and a missing key or a value with no usable indexer
            // also gives false.
            var temp = data[propertyName];
            return (object?)temp != null;
        }
        catch (KeyNotFoundException)
        {
            return false;
        }
        catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
        {
            return false;
        }
    }
}
