/*
 * Builds a conversion pattern from two delegates and a trailing 0: the first writes one API value
 * into a port's bitmap assignment table, the second reads those tables back into API records. Both
 * index Bitmap.Param by port position.
 */
using AlvaRix.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain {
    //Input Bitmap はAPIの値をそのまま表示できない

    internal class IDKJSONConvertPatternBitmapInputAssign {
        public static IDKJSONConvertPattern Create() {
            return new IDKJSONConvertPattern((dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData) => {
                var commandID = propertyData.Command_id;
                var values = propertyData.CurrentValue;
                var ports = propertyData.Port;
                // values[0] is the input slot and values[1] the bitmap index; e.g. {"2","5"} sets
                // Current[2] = 5.
                jsonData.Bitmap.Param[portIndex].Current[int.Parse(values[0])] = int.Parse(values[1]);
                
                return jsonData;
            }, (string[] ports, dynamic jsonData) => {
                List<BRIVIRIOPropertyAPIData> dataAPI = new();
                for (int i = 0; i <= ports.Length - 1; i++) {
                    string port = ports[i];
                    int len = jsonData.Input.Data.Count;
                    for (int j = 0; j <= len - 1; j++) {
                        // Current holds one entry per input, indexed like Input.Data.
                        string input = jsonData.Bitmap.Param[i].Current[j];
                        string id = jsonData.Input.Data[j].id;
                        int intInput = int.Parse(input);
                        // With 4 Bitmap.Data entries, an index of 4 or more yields no record.
                        if (!(jsonData.Bitmap.Data.Count - 1 < intInput)) {
                            string value = jsonData.Bitmap.Data[intInput].id;
                            string[] keys = { id, value };
                            string[] ids = { j.ToString(), input };
                            BRIVIRIOPropertyAPIData apiData = new(keys, ids, port, false);
                            dataAPI.Add(apiData);
                        }
                    }
                        
                }
                return dataAPI.ToArray();
            },0);
        }
        
    }
}
