/*
 * Holds one property name with callbacks so a property request can be answered later. Response
 * gets the port index and the JSON for the stored name through the supplied callbacks, then passes
 * both, with the request data, to the response method. The factory method takes only the pattern's
 * response method.
 */
using System;

namespace AlvaRix.Domain
{
    /// <summary>
    /// IDKプロパティから正しい情報に変換して応答する処理
    /// </summary>
    public class ResponseTemporaryAction
    {
        /// <summary>
        /// コンバーターの名前
        /// </summary>
        public string PropertyName { get; private set; }
        /// <summary>
        /// IDKプロパティを実際に処理された応答に変換する処理
        /// (ポートインデックス番号, Json情報,IDKプロパティ情報)
        /// </summary>
        public Func<int, dynamic, BRIVIRIOPropertyAPIData, dynamic> ResponseMethod { get; private set; }
        /// <summary>
        /// ベースプロパティ名とポート名からポートインデックスを取得する処理
        /// </summary>
        Func<string, string, int> GetPortIndexMethod { get; set; }
        /// <summary>
        /// プロパティ名からJSONプロパティを作成する処理
        /// </summary>
        Func<string, dynamic> GetJSONMethod { get; set; }
        /// <summary>
        /// No argument is checked here; a null delegate fails only when Response or GetPortIndex
        /// invokes it.
        /// </summary>
        public ResponseTemporaryAction(string basePropertyName, Func<int, dynamic, BRIVIRIOPropertyAPIData, dynamic> responseMethod, Func<string, string, int> getPortIndexMethod, Func<string, dynamic> getJSONMethod)
        {
            this.PropertyName = basePropertyName;
            ResponseMethod = responseMethod;
            this.GetPortIndexMethod = getPortIndexMethod;
            GetJSONMethod = getJSONMethod;
        }
        /// <summary>
        /// IResponseTemporaryPatternインタフェースから作成する
        /// </summary>
        public static ResponseTemporaryAction CreateFromIResponseTemporaryPattern(string basePropertyName, ResponseTemporaryPattern pattern, Func<string, string, int> getPortIndexMethod, Func<string, dynamic> getJSONMethod)
        {
            return new ResponseTemporaryAction(basePropertyName, pattern.ResponseMethod, getPortIndexMethod, getJSONMethod);
        }
        /// <summary>
        /// 応答する処理
        /// </summary>
        /// <param name="port">ポート名</param>
        /// <param name="propertyAPIData">プロパティ情報</param>
        public dynamic Response(string port, BRIVIRIOPropertyAPIData propertyAPIData)
        {
            // The port index is found before the JSON is fetched, both keyed by PropertyName,
            // which also serves as the URL the port lookup parses.
            int target_portIndex = GetPortIndex(this.PropertyName, port);
            dynamic json = GetJSONMethod.Invoke(this.PropertyName);
            // The response method receives the index, the JSON and the request data in that order,
            // as its delegate type declares.
            return ResponseMethod(target_portIndex, json, propertyAPIData);
        }
        /// <summary>
        /// ポートインデックスを取得する
        /// </summary>
        public int GetPortIndex(string url, string port)
        {
            // Only forwards to the injected delegate, so the result for an empty or unmatched port
            // name depends on the supplied callback.
            return GetPortIndexMethod.Invoke(url, port);
        }

    }
}
