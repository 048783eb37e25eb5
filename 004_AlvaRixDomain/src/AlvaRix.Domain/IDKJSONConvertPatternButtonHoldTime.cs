/*
 * Builds a JSON conversion pattern for button hold time. Reading copies one property value into
 * the matching Param entry, rounded down to a multiple of 100. Writing turns every Param entry
 * back into property data. Both treat Param and Target.Data as aligned by index.
 */
using System;
using System.Collections.Generic;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    /*
    Pattern for the button hold time.
    */
    internal class IDKJSONConvertPatternButtonHoldTime
    {
        public static IDKJSONConvertPattern Create()
        {
            var readPattern = (dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData) =>
            {
                Func<dynamic, bool> matchesCommand = data => data.id == propertyData.Command_id[0];

                // Finds the Target.Data entry whose id equals the first command id; that index
                // also addresses Param.
                int findDataValue = DynamicHelper.ForIndex(jsonData.Target.Data, matchesCommand);

                if (findDataValue >= 0)
                {
                    /* 
                    Normalize value to 100.
                    */
                    var intValue = int.Parse(propertyData.CurrentValue[1]);

                    // Integer division truncates before multiplying, so 1250 becomes 1200 and 99
                    // becomes 0.
                    jsonData.Param[findDataValue].Current = intValue / 100 * 100;
                }

                return jsonData;
            };

            var writePattern = (string[] ports, dynamic jsonData) =>
            {
                var newDataList = new List<BRIVIRIOPropertyAPIData>();

                for (int i = 0; i <= jsonData.Param.Count - 1; i++)
                {
                    string portParam = jsonData.Param[i].Current;

                    // Pairs this entry's own id with the first top-level Data id.
                    var commandID = new string[] { jsonData.Target.Data[i].id, jsonData.Data[0].id };

                    // The values hold the Param index as text, followed by its current value.
                    var newData = new BRIVIRIOPropertyAPIData(commandID, new string[] { i.ToString(), portParam }, "", false);
                    
                    newDataList.Add(newData);
                }

                return newDataList.ToArray();
            };

            return new IDKJSONConvertPattern(readPattern, writePattern, 0);
        }
    }
}
