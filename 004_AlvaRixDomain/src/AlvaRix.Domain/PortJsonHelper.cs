/*
 * Looks up port positions and IDs in dynamic port JSON, where PortType is an array whose entries
 * each hold a Port array of objects with an id and an optional active flag, and maps property file
 * paths to their port.json path. Port positions come from DynamicHelper.ForIndex with a predicate
 * on id, and a negative result is treated as no match. GetPorts keeps only active ports, using
 * ValidateActivePort and GetID to default missing properties.
 */
using AlvaRix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    public static class PortJsonHelper
    {
        /// <summary>
        /// Lists property paths whose port.json is not in their own folder, so
        /// GetPortJsonPropertyName checks this list before applying the folder pattern.
        /// </summary>
        private static readonly IEnumerable<KeyValuePair<string, string>> SpecificPortPropertyNames = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("property/image_input_mode.json", "property/outputimage/port.json")
        };
        /// <summary>
        /// 指定したポートを port.json からポート番号を取得する
        /// </summary>
        public static int GetPortIndexFromDirectPortPropertyName(dynamic portJson, string port)
        {
            int ret = 0;
            if (string.IsNullOrEmpty(port))
            {
                return ret;
            }
            // Every PortType entry is searched and a later match overwrites an earlier one, so the
            // index comes from the last PortType containing the ID; with no match the result stays
            // 0, the same as the first port.
            Func<dynamic, bool> where = item => item.id == port;
            foreach (var item in portJson.PortType)
            {
                var result = DynamicHelper.ForIndex(item.Port, where);
                if (0 <= (dynamic)result)
                {
                    ret = (dynamic)result;
                }
            }
            return ret;
        }

        public static string GetPortJsonPropertyName(string propertyName)
        {
            if (SpecificPortPropertyNames.Any(s => s.Key == propertyName))
            {
                return SpecificPortPropertyNames.First(s => s.Key == propertyName).Value;
            }
            else
            {
                // For example "property/abc/x.json" yields "property/abc/port.json"; a path with
                // no match gives an empty Value and so just "port.json".
                var patthen = new Regex("property/[a-zA-Z0-9]+/");
                return patthen.Match(propertyName).Value + "port.json";
            }
        }

        /// <summary>
        /// ポートの接続情報からポート番号を取得する
        /// </summary>
        public static List<int[]> GetLinkPortNumber(List<string[]> linkPortsGroup, dynamic json)
        {
            var ret = new List<int[]>();
            foreach (var linkPorts in linkPortsGroup)
            {
                List<int> nums = new();
                foreach (var linkPort in linkPorts)
                {
                    // ポートIDが一致するポートのインデックスを取得する
                    Func<dynamic, bool> where = port => port.id == linkPort;
                    // Only the first PortType is searched, and unmatched IDs are skipped, so an
                    // output array can be shorter than its input group.
                    int index = DynamicHelper.ForIndex(json.PortType[0].Port, where);
                    if (index != -1)
                    {
                        nums.Add(index);
                    }
                }
                ret.Add(nums.ToArray());
            }
            return ret;
        }

        /// <summary>
        /// ポート配列からポートIDを取得する
        /// </summary>
        public static string[] GetPorts(dynamic json, int portTypeIndex)
        {
            var ret = new List<string>();
            // Without PortType, an empty array is returned rather than failing on the index below.
            if (!DynamicHelper.ExistProperty(json, "PortType"))
            {
                return ret.ToArray();
            }

            foreach (var port in json.PortType[portTypeIndex].Port)
            {
                if(ValidateActivePort(port))
                {
                    var id = GetID(port);
                    ret.Add(id);
                }
            }
            return ret.ToArray();
        }
        
        /// <remarks> Inactiveを識別する為、このメソッドを追加 </remarks>
        private static bool ValidateActivePort(dynamic port)
        {
            try
            {
                // A port with no active property counts as active.
                return port.active;
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                //JSONに「active」プロパティが設定されていない。
                return true;
            }
        }
        /// <remarks> プロパティ存在判定 </remarks>
        private static string GetID(dynamic port)
        {
            try
            {
                // A port without an id still adds an entry, as an empty string.
                return port.id;
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                return string.Empty;
            }
        }
    }
}
