/*
 * Builds an IDKJSONInitPattern for the menu array named menuName. Init copies Default into Current
 * for one entry's Param items. Reset does this for every entry. Both change the JSON in place and
 * return it.
 */
using AlvaRix.Utilities;

namespace AlvaRix.Domain;

internal class IDKJSONInitPatternEnumerableMenu
{
    public static IDKJSONInitPattern Create(string menuName)
    {
        Func<string, int, object?, object?> initCurrenValueMethod = delegate (string url, int port, dynamic json)
        {
            // The port picks which menu entry is reset, used as the index into the array.
            foreach (dynamic item in json[menuName][port].Param)
            {
                item.Current = item.Default;
            }

            return json;
        };
        Func<string, object?, object?> resetCurrentValueMethod = delegate (string url, dynamic json)
        {
            // Reset has no port, so it walks all entries.
            foreach (dynamic dto in
                json[menuName])
            {
                foreach (dynamic item in
                    dto.Param)
                {
                    item.Current = item.Default;
                }
            }
            return json;
        };
        return new IDKJSONInitPattern(initCurrenValueMethod, resetCurrentValueMethod);
    }
}
