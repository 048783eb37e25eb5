/*
 * Maps slash-separated property IDs to file paths under a temporary directory by dropping the
 * first segment and joining the rest with the platform separator, so "M/A/B" under "tmp" becomes
 * tmp, A, B joined by that separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Infrastructure
{
    class TemporaryPropertyPath
    {
        public static IEnumerable<string> ConvertPathFromPropertyID(string temporaryFileDirectory, IEnumerable<string> ids)
        {
            return ids.Select(s => ConvertPathFromPropertyID(temporaryFileDirectory, s));
        }
        public static string ConvertPathFromPropertyID(string temporaryFileDirectory, string path)
        {
            var pathStartsProductID = string.Join(Path.DirectorySeparatorChar.ToString(), path.Split('/').
                                  Skip(1));            // 最初のパートは型式であるため除く。

            return Path.Combine(temporaryFileDirectory, pathStartsProductID);
        }
    }
}
