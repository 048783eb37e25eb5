/*
 * Builds a conversion pattern for a menu item that has no ports. One delegate writes a selection
 * into the JSON as a position in its Data list. The other reads that position back and turns it
 * into a single property record. The two delegates share state through Param.Current.
 */
using System;
using System.Collections.Generic;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    class IDKJSONConvertPatternItemMenuNoPort
    {
        
        public static IDKJSONConvertPattern Create()
        {
            // Stores in Param.Current the position in Data that DynamicHelper.ForIndex returns for
            // the entry whose id equals the first command id; portIndex is not read.
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> setJson = (jsonData, portIndex, propertyData) =>
            {
                Func<dynamic, bool> condition = (data) =>
                    data.id == propertyData.Command_id[0];
                int port = DynamicHelper.ForIndex(jsonData.Data, condition);

                jsonData.Param.Current = port;
                return jsonData;
            };

            Func<string[], string[], dynamic,BRIVIRIOPropertyAPIData[]> createApiData = (string[] ports, string[] command_id ,dynamic jsonData) =>
            {
                var newList = new List<BRIVIRIOPropertyAPIData>();
                for (var i = 0; i < ports.Length; i++)
                {
                    var currentKey = (string)jsonData.Param.Current;
                    var data = new BRIVIRIOPropertyAPIData(new[] { command_id[i] }, new[] { currentKey }, ports[i]);
                    newList.Add(data);
                }

                return newList.ToArray();
            };

            
            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> createApiDataForTexts = (string[] ports, dynamic jsonData) =>
            {
                var newList = new List<BRIVIRIOPropertyAPIData>();
                // The key is parsed as a list position, so a Current of "2" selects Data[2] and
                // its id; a non-numeric key makes int.Parse throw.
                var key = (string)jsonData.Param.Current;
                string[] var = new string[1]
                {
                    (string)jsonData.Data[int.Parse(key)].id
                };
                // One record is produced, holding the looked-up id, the raw key and an empty port,
                // whatever the number of ports passed.
                var data = new BRIVIRIOPropertyAPIData(var, new[] { key }, "");
                newList.Add(data);
                return newList.ToArray();
            };
            
            var convertPattern = new IDKJSONConvertPattern(setJson, createApiDataForTexts);
            return convertPattern;
        }
    }
}
