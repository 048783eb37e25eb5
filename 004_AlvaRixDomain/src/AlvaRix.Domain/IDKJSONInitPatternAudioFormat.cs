/*
 * Builds an init pattern from two delegates that walk each entry in the dynamic JSON's Data list.
 * Entries whose id is "LinearPCM" get Current set to 2, and all other entries are reset to their
 * Default.
 */
using System;

namespace AlvaRix.Domain
{
    internal class IDKJSONInitPatternAudioFormat
    {
        #region 生成パターン
        /// <summary>
        /// リニアPCM
        /// </summary>
        /// <returns></returns>
        public static IDKJSONInitPattern Create()
        {
            // Changes only the Param at index port of each entry, then returns the same json
            // object it was given.
            Func<string, int, dynamic, dynamic> input = (string url, int port, dynamic json) =>
                {
                    foreach (dynamic d in json.Data)
                    {
                        if (d.id == "LinearPCM")
                        {
                            d.Param[port].Current = 2;
                        }
                        else
                        {
                            d.Param[port].Current = d.Param[port].Default;//接続が必要となるポート番号の現在値を取得
                        }
                    }
                    return json;
                };

            // Unlike input, this changes every Param of each entry, so every port of a LinearPCM
            // entry ends up with 2.
            Func<string, dynamic, dynamic> output = (string url, dynamic json) =>
            {
                foreach (dynamic d in json.Data)
                {
                    foreach (dynamic p in d.Param)
                    {
                        if (d.id == "LinearPCM")
                        {
                            p.Current = 2;
                        }
                        else
                        {
                            p.Current = p.Default;
                        }

                    }
                }
                return json;
            };

            return new IDKJSONInitPattern(input, output);
        }
        #endregion
    }
}
