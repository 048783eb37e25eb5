/*
 * Builds a conversion pattern: its update step finds the PinPPort entry whose id equals
 * Command_id[1] and stores hex value CurrentValue[2], decoded to ASCII, as that entry's Current;
 * its command step returns no commands.
 */
using System;
using System.Collections.Generic;
using AlvaRix.Domain;
using AlvaRix.Utilities;
using BRIVIRIO.Utility;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternStorePatternMemory
    {
        public static IDKJSONConvertPattern Create()
        {
            return new IDKJSONConvertPattern(
                (jsonData, portIndex, propertyData) =>
                {
                    var commandId = propertyData.Command_id;
                    var currentValue = propertyData.CurrentValue;
                    var port = propertyData.Port;

                    // The position found in Data is used to index Name, so both lists must share
                    // the same order.
                    int index = (int)DynamicHelper.ForIndex(jsonData.PinPPort.Data, (Func<dynamic, bool>)(data => data.id == propertyData.Command_id[1]));
                    jsonData.PinPPort.Name[index].Current = AsciiConverter.HexToAscii(currentValue[2]);
                    return jsonData;
                },
        (ports, jsonData) =>
        {
            var commandList = new List<BRIVIRIOPropertyAPIData>();
            // Always yields an empty array, whatever ports are given.
            return commandList.ToArray();
        }, 0);

        }
    }
}
