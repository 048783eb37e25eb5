/*
 * Builds a convert pattern from two delegates over a dynamic JSON model: one copies property data
 * into the model's Type, Time and IlluminateCommandButton selections, the other turns those
 * selections back into property API data entries. The callback getExistFunc is read each time
 * entries are created and decides whether the Type and Time entries are included.
 */
namespace AlvaRix.Domain
{
    using System;
    using System.Collections.Generic;
    using AlvaRix.Utilities;

    internal class IDKJSONConvertPatternCommandExcuteButton
    {
        public static IDKJSONConvertPattern Create(Func<bool> getExistFunc)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> apiDataFinder = (jsonData, portIndex, propertyData) =>
            {
                // Matches only against the first Command_id entry.
                Func<dynamic, bool> isCommand = data => data.id == propertyData.Command_id[0];

                int start = DynamicHelper.ForIndex(jsonData.Type.Data, isCommand);
                // A negative index means no matching entry, so the current selection is left
                // unchanged.
                if (0 <= start)
                {
                    jsonData.Type.Param.Current = start;
                }

                // Only the first Time entry is checked; int.Parse throws if CurrentValue[0] is not
                // numeric text.
                if (jsonData.Time.Data[0].id == propertyData.Command_id[0])
                {
                    jsonData.Time.Param.Current = int.Parse(propertyData.CurrentValue[0]);
                }

                int button = DynamicHelper.ForIndex(jsonData.IlluminateCommandButton.Data, isCommand);
                if (0 <= button)
                {
                    jsonData.IlluminateCommandButton.Param.Current = button;
                }

                return jsonData;
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> apiDataCreater = (ports, jsonData) =>
            {
                var processes = new List<BRIVIRIOPropertyAPIData>();
                int current = jsonData.Type.Param.Current;
                int time = jsonData.Time.Param.Current;
                int start = jsonData.IlluminateCommandButton.Param.Current;

                // When false, only the button entry is produced.
                var isExist = getExistFunc();

                if (isExist)
                {
                    processes.Add(new BRIVIRIOPropertyAPIData(jsonData.Type.Data[current].id.ToString(),
                    current.ToString(),
                    "BLINKING_ILLUMINATE"));
                }

                // A time of zero or less drops this entry; for example, time 0 with isExist true
                // gives two entries.
                if (isExist && 0 < time)
                {
                    processes.Add(new BRIVIRIOPropertyAPIData(jsonData.Time.Data[0].id.ToString(),
                    time.ToString(),
                    "BLINKING_ILLUMINATE"));
                }

                // Always added, using the selection index as both the Data index and the value.
                processes.Add(new BRIVIRIOPropertyAPIData(jsonData.IlluminateCommandButton.Data[start].id.ToString(),
                    start.ToString(),
                    "BLINKING_ILLUMINATE"));

                return processes.ToArray();
            };

            return new IDKJSONConvertPattern(apiDataFinder, apiDataCreater, 0);
        }
    }
}
