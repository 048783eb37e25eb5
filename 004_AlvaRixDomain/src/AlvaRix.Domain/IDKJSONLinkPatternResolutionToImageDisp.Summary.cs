using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    /// <summary>
    /// 画面用解像度をマスタ解像度（3840 x 2160）に変換する解像度変換パターン
    /// </summary>
    internal partial class IDKJSONLinkPatternResolutionToImageDisp
    {
        
    }
}
