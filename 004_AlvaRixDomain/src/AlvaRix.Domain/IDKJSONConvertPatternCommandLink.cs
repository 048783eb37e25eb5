/*
 * Converts between link settings held in a dynamic JSON object and device property data. Create
 * captures a default JSON object and wraps two delegates: one writes a property's current values
 * into the JSON, the other reads the whole JSON back as one edit request ending in a save button
 * entry. Both use the same sections: Toggle, StartUp, the two link planes and InvalidDuration.
 */
using System;
using System.Collections.Generic;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternCommandLink
    {
        /// <summary>
        /// The port index and the port names passed to the delegates are ignored; only the JSON and
        /// the property data are used.
        /// </summary>
        public static IDKJSONConvertPattern Create(dynamic defaultJson)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> toJson = (jsonData, portIndex, propertyData) => CurrenValueToJSON(jsonData, propertyData, defaultJson);

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> toPropeties = (ports, jsonData) => JsonToAPIData(jsonData);

            return new IDKJSONConvertPattern(toJson, toPropeties, 0);
        }

        private static dynamic CurrenValueToJSON(dynamic jsonData, BRIVIRIOPropertyAPIData propertyData, dynamic defaultJson)
        {
            var command_ids = propertyData.Command_id;
            var currentValues = propertyData.CurrentValue;

            // Each command ID is matched against every section; Toggle and StartUp store the
            // matching entry's index, the planes store the parsed value at that index, and
            // InvalidDuration stores it as one number. For example, Toggle.Data ids [X, Y] and
            // command ID Y set Toggle.Param.Current to 1.
            for (int i = 0; i <= command_ids.Length - 1; i++)
            {
                Func<dynamic, bool> find = data => data.id == command_ids[i];

                int toggleIndex = DynamicHelper.ForIndex(jsonData.Toggle.Data, find);
                if (0 <= toggleIndex)
                {
                    jsonData.Toggle.Param.Current = toggleIndex;
                }

                int startUpIndex = DynamicHelper.ForIndex(jsonData.StartUp.Data, find);
                if (0 <= startUpIndex)
                {
                    jsonData.StartUp.Param.Current = startUpIndex;
                }

                int planeAIndex = DynamicHelper.ForIndex(jsonData.LinkSetting.PlaneA.Data, find);
                if (0 <= planeAIndex)
                {
                    jsonData.LinkSetting.PlaneA.Param.Current[planeAIndex] = int.Parse(currentValues[i]);
                }

                int planeBIndex = DynamicHelper.ForIndex(jsonData.LinkSetting.PlaneB.Data, find);
                if (0 <= planeBIndex)
                {
                    jsonData.LinkSetting.PlaneB.Param.Current[planeBIndex] = int.Parse(currentValues[i]);
                }

                int invalidDurationIndex = DynamicHelper.ForIndex(jsonData.InvalidDuration.Data, find);
                if (0 <= invalidDurationIndex)
                {
                    jsonData.InvalidDuration.Param.Current = int.Parse(currentValues[i]);
                }

                // When an ID equals the second command button's ID, the captured default JSON is
                // returned at once and later IDs are not looked at.
                if (jsonData.CommandButton.Data[1].id == command_ids[i])
                {
                    return defaultJson;
                }
            }

            return jsonData;
        }

        private static BRIVIRIOPropertyAPIData[] JsonToAPIData(dynamic jsonData)
        {
            List<BRIVIRIOPropertyAPIData> result = new List<BRIVIRIOPropertyAPIData>();

            List<string> ids = new List<string>();
            List<string> values = new List<string>();

            string toggle = jsonData.Toggle.Param.Current;
            // Current holds the selected index as text, so it picks the ID and is also sent as the
            // value.
            ids.Add((string)jsonData.Toggle.Data[int.Parse(toggle)].id);
            values.Add(toggle);

            string startUp = jsonData.StartUp.Param.Current;
            ids.Add((string)jsonData.StartUp.Data[int.Parse(startUp)].id);
            values.Add(startUp);

            foreach (var plane in new[] { jsonData.LinkSetting.PlaneA, jsonData.LinkSetting.PlaneB })
            {
                int count = plane.Param.Current.Count;
                // Each plane adds one pair per current value, using the Data entry at the same
                // position.
                for (int i = 0; i <= count - 1; i++)
                {
                    ids.Add((string)plane.Data[i].id);
                    values.Add((string)plane.Param.Current[i]);
                }
            }

            ids.Add((string)jsonData.InvalidDuration.Data[0].id);
            values.Add((string)jsonData.InvalidDuration.Param.Current);

            ids.Add("COMMAND_BUTTON_SAVE");
            values.Add("1");

            result.Add(new BRIVIRIOPropertyAPIData(ids.ToArray(), values.ToArray(), "LINK_REGISTER_EDIT", false));

            return result.ToArray();
        }
    }
}
