/*
 * Each method filters the unit's paths with a regex for one family of control command properties.
 * It returns the part after the first comma of each matching path. The patterns are unanchored,
 * and each unescaped dot matches any character, so a path that contains the pattern anywhere is
 * accepted.
 */
using System.Text.RegularExpressions;
using BRIVIRIO.Product;

namespace AlvaRix.Domain;

internal static class MSD_V6SeriesPropertyNamePatterns
{
    #region コマンドエディット用　プロパティ名取得系
    public static List<string> GetCommandEditPropertyName(ProductModelUnit productModelUnit)
    {
        var pathes = productModelUnit.GetPathes();

        var pattern = new Regex(@"property/controlcommand/cmd_[0-9]+.json");

        // Paths are read as "productID,propertyName", the same shape as the dispatch keys the copy
        // patterns build. A matching path with no comma makes the index [1] throw.
        return pathes.Where(s => pattern.IsMatch(s)).Select(s => s.Split(',')[1]).ToList();
    }

    public static List<string> GetReplyCommandPropertyName(ProductModelUnit productModelUnit)
    {
        var pathes = productModelUnit.GetPathes();

        var pattern = new Regex(@"property/controlcommand/reply_[0-9]+.json");

        return pathes.Where(s => pattern.IsMatch(s)).Select(s => s.Split(',')[1]).ToList();
    }

    public static List<string> GetCommandLinkPropertyName(ProductModelUnit productModelUnit)
    {
        var pathes = productModelUnit.GetPathes();

        // Link names allow lowercase letters, digits and underscores, which is the lowercase
        // underscore form that the link copy pattern produces.
        var pattern = new Regex(@"property/controlcommand/link_[0-9a-z_]+.json");

        return pathes.Where(s => pattern.IsMatch(s)).Select(s => s.Split(',')[1]).ToList();
    }

    public static List<string> GetBlinkingIlluminatePropertyName(ProductModelUnit productModelUnit)
    {
        var pathes = productModelUnit.GetPathes();

        var pattern = new Regex(@"property/controlcommand/blinking_illuminate_[0-9a-z_]+.json");

        return pathes.Where(s => pattern.IsMatch(s)).Select(s => s.Split(',')[1]).ToList();
    }
    #endregion
}
