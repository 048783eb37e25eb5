/*
 * Adds a Select over a MatchCollection that applies a projection to each match in order and
 * returns the results as a list.
 */
using System.Text.RegularExpressions;
namespace AlvaRix.Utilities;

using System.Collections.Generic;

internal static class MatchCollectionExtension
{
    public static System.Collections.Generic.IEnumerable<TResult> Select<TResult>(this MatchCollection matchCollection,
                                                Func<System.Text.RegularExpressions.Match, TResult> func)
    {
        List<TResult> toReturn = new List<TResult>();
        // Runs eagerly, so every match is projected before returning.
        for (int index = 0; index <= matchCollection.Count - 1; index++)
            toReturn.Add(func(matchCollection[index]));
        return toReturn;
    }
}
