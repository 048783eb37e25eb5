/*
 * Builds the pair of delegates for button-lock settings. The parser writes an incoming property
 * value into a dynamic JSON tree, and the converter turns that tree back into property records.
 * The parser updates either every target entry, or the button entry and one matching target entry.
 * In the second case it then sets the last target entry to the shared value or 0. The converter
 * emits the button record first, then one record per target entry, in order.
 */
using System;
using System.Linq;
using AlvaRix.Utilities;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternButtonLock
    {
        public static IDKJSONConvertPattern Create()
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> JSONParserLambdaExp = (jsonData, portIndex, propertyData) =>
            {
                string[] command_id = propertyData.Command_id;
                string[] currentValue = propertyData.CurrentValue;
                string port = propertyData.Port;
                Func<dynamic, bool> containsKey = data => data.id == propertyData.Command_id[0];
                // With BUTTON_LOCK_ALL, every target Current, the last entry included, takes the
                // parsed value, and the tree is returned before Button is examined.
                if (propertyData.Command_id[0] == "BUTTON_LOCK_ALL")
                {
                    for (int key = 0; key <= jsonData.Target.Param.Count - 1; key++)
                    {
                        jsonData.Target.Param[key].Current = int.Parse(propertyData.CurrentValue[0]);
                    }
                    return jsonData;
                }
                if (jsonData.Button.Data[0].id == command_id[0])
                {
                    jsonData.Button.Param[0].Current = int.Parse(currentValue[0]);
                }

                // A negative index means no target id matched, so Target is left unchanged.
                int index = DynamicHelper.ForIndex(jsonData.Target.Data, containsKey);
                int value = int.Parse(propertyData.CurrentValue[0]);
                if (0 <= index)
                {
                    jsonData.Target.Param[index].Current = value;
                    // The last target entry acts as a summary: after the update, current values
                    // 1,1 before it give it 1, while 1,0 give it 0.
                    if (ValidateMatchAllMenu(jsonData))
                    {
                        jsonData.Target.Param[jsonData.Target.Param.Count - 1].Current = value;
                    }
                    else
                    {
                        jsonData.Target.Param[jsonData.Target.Param.Count - 1].Current = 0;
                    }
                }
                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> JSONConvertLambdaExp = (ports, jsonData) =>
            {
                List<BRIVIRIOPropertyAPIData> propertyData = new List<BRIVIRIOPropertyAPIData>();
                var id = jsonData.Button.Data[0].id.ToString();
                BRIVIRIOPropertyAPIData ptyData;

                ptyData = new BRIVIRIOPropertyAPIData(id, jsonData.Button.Param[0].Current.ToString(), "");
                
                propertyData.Add(ptyData);

                int count = jsonData.Target.Param.Count;
                // Target.Data and Target.Param are read at the same index, so both must have the
                // same length.
                for (int i = 0; i <= count - 1; i++)
                {
                    string TEST_VALUE = jsonData.Target.Param[i].Current;
                    string portID = jsonData.Target.Data[i].id;

                    BRIVIRIOPropertyAPIData lProp = new BRIVIRIOPropertyAPIData(new string[] { portID }, new string[] { TEST_VALUE }, "");
                    propertyData.Add(lProp);
                }

                return propertyData.ToArray();
            };

            return new IDKJSONConvertPattern(JSONParserLambdaExp, JSONConvertLambdaExp);
        }

        private static bool ValidateMatchAllMenu(dynamic jsonData)
        {
            int _count = jsonData.Target.Param.Count - 1;
            var ret = -1;
            
            // Compares every entry except the last against the first; zero or one such entries
            // return true.
            for (int i = 0; i <= _count - 1; i++)
            {
                int tempRet = jsonData.Target.Param[i].Current;

                if (ret == -1) ret = tempRet;
                if (ret != tempRet)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
