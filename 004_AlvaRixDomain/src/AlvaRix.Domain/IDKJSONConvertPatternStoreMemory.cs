/*
 * Builds the STORE-Memory conversion pattern from two delegates. The apply step decodes a hex-pair
 * string from the property's current value into ASCII text and writes it, HTML-encoded, into the
 * matching JSON entry. The create step yields no property data. Both delegates are passed to a new
 * IDKJSONConvertPattern.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Web;

using AlvaRix.Utilities;

namespace AlvaRix.Domain;

/// <summary>
///     STORE-Memoryモデルが使用するパラメータを実行時の機器ドライバデータへ変更するための定義を行うクラス
/// </summary>
internal class IDKJSONConvertPatternStoreMemory
{
    /// <summary>
    /// Matches consecutive two-character pairs, and each pair is parsed as one hex byte, so "4142"
    /// yields 0x41 and 0x42.
    /// </summary>
    private static Regex AsciiPattern { get; } = new Regex(@"[A-Z0-9]{2}");
    private static ASCIIEncoding AsciiEncoding { get; } = new ASCIIEncoding();
    private static NumberStyles NumberStyle { get; } = NumberStyles.HexNumber;

    public static IDKJSONConvertPattern Create()
    {
        Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> ApplyFunc = (jsonData, portIndex, propertyData) =>
        {
            string[] commandId  = propertyData.Command_id;
            string[] property   = propertyData.CurrentValue;
            var targetPort      = propertyData.Port;

            // -------------------------------------------------
            // 述語関数を定義
            // -------------------------------------------------
            var predicate2 = new Func<dynamic, bool>((data) => { return data.id == propertyData.Command_id[0]; });

            // -------------------------------------------------
            // idを用いて、文字列 → int → byte[] → 文字列の流れで変換
            // -------------------------------------------------
            int dataIndex           = DynamicHelper.ForIndex(jsonData.Data, predicate2);
            string commandKey       = property[1];
            // Matches do not overlap, and a trailing odd character is dropped: "41424" gives only
            // "41" and "42".
            byte[] newRawText       = AsciiPattern.Matches(commandKey).Select(asciiChar => (byte)int.Parse(asciiChar.Value, NumberStyle)).ToArray();
            // Bytes 0x41 0x42 decode to "AB", and HTML encoding escapes characters such as < or &
            // before the text is stored.
            string newCommandKey    = HttpUtility.HtmlEncode(AsciiEncoding.GetString(newRawText));
            
            // -------------------------------------------------
            // 特定コマンドのみ個別で定義
            // -------------------------------------------------
            jsonData.Name[dataIndex].Current = newCommandKey;

            // The same dynamic object is changed in place and then returned.
            return jsonData;
        };

        Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> CreateFunc = (ports, jsonData) =>
        {
            List<BRIVIRIOPropertyAPIData> propertyDatum = new List<BRIVIRIOPropertyAPIData>();
            
            // Nothing is ever added to the list, so every call returns an empty array whatever
            // ports or JSON are passed.
            BRIVIRIOPropertyAPIData[] propertyArray = propertyDatum.ToArray();
            return propertyArray;
        };

        // -------------------------------------------------
        // JSON変換機能を生成
        // -------------------------------------------------
        IDKJSONConvertPattern jsonConvert = new IDKJSONConvertPattern(ApplyFunc, CreateFunc, 0);

        return jsonConvert;
    }
}
