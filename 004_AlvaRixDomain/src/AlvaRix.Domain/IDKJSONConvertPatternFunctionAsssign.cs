/*
 * Builds a conversion pattern over dynamic JSON holding Function.Data, Function.Param and
 * Assign.Data arrays. Get reports, for each Function.Data entry, its id and the id of the
 * Assign.Data entry it points to. Current takes the same index pair back and stores it in the
 * JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    public class IDKJSONConvertPatternFunctionAsssign
    {
        public static IDKJSONConvertPattern Create()
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> Current = delegate(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData)
            {
                // CurrentValue[0] is the function index and [1] the assign index; {"2","5"} sets
                // Param[2].Current to 5, and non-numeric text makes int.Parse throw.
                jsonData.Function.Param[int.Parse(propertyData.CurrentValue[0])].Current = int.Parse(propertyData.CurrentValue[1]);
                return jsonData;
            };
            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> Get = delegate(string[] ports, dynamic json)
            {
                var data = new List<BRIVIRIOPropertyAPIData>();
                int count = json.Function.Data.Count;
                for (int i = 0; i <= count - 1; i++)
                {
                    string id = json.Function.Data[i].id;
                    // Each Param[i].Current must be a valid index into Assign.Data, or the next
                    // line fails.
                    int source = json.Function.Param[i].Current;
                    string assign = json.Assign.Data[source].id;
                    string[] name = { id, assign };
                    // The values hold the indices as strings, in the form Current parses back.
                    string[] value = { i.ToString(), source.ToString() };
                    data.Add(new BRIVIRIOPropertyAPIData(name, value, "", false));
                }
                return data.ToArray();
            };
            return new IDKJSONConvertPattern(Current, Get, 0);
        }
    }
}
