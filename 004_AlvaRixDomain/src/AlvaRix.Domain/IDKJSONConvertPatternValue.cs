/*
 * Builds IDKJSONConvertPattern objects that move port values between BRIVIRIOPropertyAPIData and a
 * dynamic JSON object whose values sit in Number[0].Param[n].Current. Each factory makes two
 * delegates: one writes a property's value into one Param entry scaled up to an integer, and one
 * reads Param entries back into property data scaled down by the same factor. Both delegates,
 * together with portTypeIndex, go to the IDKJSONConvertPattern constructor. The factories differ
 * only in how port names are matched to Param positions when reading.
 */
using AlvaRix.Domain;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    /// <summary>
    /// JSONConvertPatternを作成するクラス
    /// </summary>
    class IDKJSONConvertPatternValue
    {
        /// <summary>
        /// Create
        /// </summary>
        /// <param name="scale">変換調整用</param>
        /// <param name="portTypeIndex"></param>
        /// <returns></returns>
        public static IDKJSONConvertPattern Create(int scale=1, int portTypeIndex=0)
        {
            // Takes the JSON, the target Param index and one property, changes the JSON in place
            // and returns the same object.
            Func<dynamic, int,BRIVIRIOPropertyAPIData,dynamic> propertySetTargetJsonFunc = (jsonData, portIndex, propertyData) =>
            {
                // Only CurrentValue[0] is used. The (int) cast truncates, so "1.257" with scale
                // 100 gives 125.7 and is stored as 125; a value that does not parse as a double
                // throws.
                jsonData.Number[0].Param[portIndex].Current = (int)(double.Parse(propertyData.CurrentValue[0]) * scale);
                return jsonData;
            };
            // Port name i is paired with Param[i], so the ports array must not be longer than
            // Param.
            Func<string[],dynamic, BRIVIRIOPropertyAPIData[]> getPropertyFromTargetJsonFunc = (ports,json) =>
            {
                List<BRIVIRIOPropertyAPIData> p = new List<BRIVIRIOPropertyAPIData>();
                for (int i = 0; i <= ports.Length-1; i++)
                {
                    string portName = ports[i];
                    // Integer division by the decimal scale reverses the write, for example
                    // Current 125 with scale 100 gives "1.25". A non-integer Current makes
                    // int.Parse throw, and a scale of 0 throws DivideByZeroException.
                    string value = ((int.Parse(json.Number[0].Param[i].Current.ToString()) / (decimal)scale)).ToString();
                    // Every returned entry carries the same id, read from Number[0].Data.
                    string id = json.Number[0].Data.id;
                    p.Add(new BRIVIRIOPropertyAPIData(id, value, portName));
                }
                return p.ToArray();
            };

            // The writer and reader capture scale, so a pattern converts both ways with one
            // factor.
            return new IDKJSONConvertPattern(propertySetTargetJsonFunc, getPropertyFromTargetJsonFunc, portTypeIndex);
        }

        /// <summary>
        /// jsonの未使用ポートを指定して作成するJSONConvertPattern
        /// </summary>
        /// <param name="scale">変換調整用</param>
        /// <param name="portTypeIndex"></param>
        ///  <param name="unUsedPorts">未使用ポート</param>
        /// <returns></returns>
        public static IDKJSONConvertPattern CreateOfSpecifyUnusedPort(int scale = 1, int portTypeIndex = 0, params string[] unUsedPorts)
        {
            // Writing ignores unUsedPorts: whatever index the caller passes is written.
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> propertySetTargetJsonFunc = (jsonData, portIndex, propertyData) =>
            {
                jsonData.Number[0].Param[portIndex].Current = (int)(double.Parse(propertyData.CurrentValue[0]) * scale);
                return jsonData;
            };
            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> getPropertyFromTargetJsonFunc = (ports, json) =>
            {
                List<BRIVIRIOPropertyAPIData> p = new List<BRIVIRIOPropertyAPIData>();
                for (int i = 0; i <= ports.Length-1; i++)
                {
                    string portName = ports[i];
                    // Names listed in unUsedPorts are dropped from the result, but i still
                    // advances, so later ports keep reading their own Param positions. With ports
                    // A, B, C and B unused, A reads Param[0] and C reads Param[2].
                    if (!unUsedPorts.Contains(portName))
                    {
                        string value = ((int.Parse(json.Number[0].Param[i].Current.ToString()) / (decimal)scale)).ToString();
                        string id = json.Number[0].Data.id;
                        p.Add(new BRIVIRIOPropertyAPIData(id, value, portName));
                    }                  
                }
                return p.ToArray();
            };

            return new IDKJSONConvertPattern(propertySetTargetJsonFunc, getPropertyFromTargetJsonFunc, portTypeIndex);
        }

        /// <summary>
        /// jsonのドットを再指定して作成するJSONConvertPattern
        /// </summary>
        /// <param name="scale">変換調整用</param>
        /// <param name="portTypeIndex"></param>
        ///  <param name="unUsedPorts">未使用ポート</param>
        /// <returns></returns>
        public static IDKJSONConvertPattern CreateOfSettableDot(int scale = 1, int portTypeIndex = 0, params string[] unUsedPorts)
        {
            // The writer and reader here are built the same way as in CreateOfSpecifyUnusedPort,
            // with the filter matched by port name.
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> propertySetTargetJsonFunc = (jsonData, portIndex, propertyData) =>
            {
                jsonData.Number[0].Param[portIndex].Current = (int)(double.Parse(propertyData.CurrentValue[0]) * scale);
                return jsonData;
            };
            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> getPropertyFromTargetJsonFunc = (ports, json) =>
            {
                List<BRIVIRIOPropertyAPIData> p = new List<BRIVIRIOPropertyAPIData>();
                for (int i = 0; i <= ports.Length-1; i++)
                {
                    string portName = ports[i];
                    if (!unUsedPorts.Contains(portName))
                    {
                        string value = ((int.Parse(json.Number[0].Param[i].Current.ToString()) / (decimal)scale)).ToString();
                        string id = json.Number[0].Data.id;
                        p.Add(new BRIVIRIOPropertyAPIData(id, value, portName));
                    }
                }
                return p.ToArray();
            };

            return new IDKJSONConvertPattern(propertySetTargetJsonFunc, getPropertyFromTargetJsonFunc, portTypeIndex);
        }


        /// <summary>
        /// jsonのドットを再指定して作成するJSONConvertPattern
        /// </summary>
        /// <param name="scale">変換調整用</param>
        /// <param name="portTypeIndex"></param>
        ///  <param name="skipPortIndexes">設定を行わないポートのインデックス</param>
        /// <returns></returns>
        public static IDKJSONConvertPattern CreateOfSpecifySkipPort(int scale = 1, int portTypeIndex = 0, params int[] skipPortIndexes)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> propertySetTargetJsonFunc = (jsonData, portIndex, propertyData) =>
            {
                jsonData.Number[0].Param[portIndex].Current = (int)(double.Parse(propertyData.CurrentValue[0]) * scale);
                return jsonData;
            };
            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> getPropertyFromTargetJsonFunc = (ports, json) =>
            {
                List<BRIVIRIOPropertyAPIData> p = new List<BRIVIRIOPropertyAPIData>();
                // This loop runs over the JSON's Param entries rather than over the port names,
                // unlike the other factories.
                int jsonParamCount = json.Number[0].Param.Count;
                int portCount = 0;
                //jsonPortの個数分だけ回す
                for (int i = 0; i <= jsonParamCount-1; i++)
                {                    
                    //指定されているjsonポートインデックスを使う                   
                    if (!skipPortIndexes.Contains(i))
                    {
                        // portCount moves only on entries that are kept, so names are handed out
                        // in order to the remaining indexes. With 4 Params and skip {1}, Param[0]
                        // goes to ports[0], Param[2] to ports[1] and Param[3] to ports[2]. ports
                        // must hold at least as many names as there are kept entries, or this
                        // index goes out of range.
                        string portName = ports[portCount];
                        string value = ((int.Parse(json.Number[0].Param[i].Current.ToString()) / (decimal)scale)).ToString();
                        string id = json.Number[0].Data.id;
                        // This is the only factory that passes a fourth argument, false, to the
                        // property constructor.
                        p.Add(new BRIVIRIOPropertyAPIData(id, value, portName,false));
                        portCount++;
                    }
                }
                return p.ToArray();
            };

            // The writer still uses the caller's portIndex directly and does not check
            // skipPortIndexes.
            return new IDKJSONConvertPattern(propertySetTargetJsonFunc, getPropertyFromTargetJsonFunc, portTypeIndex);
        }
    }
}
