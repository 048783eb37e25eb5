/*
 * Converts between a dynamic JSON document and per-host auto-disconnect property records. The read
 * delegate builds one record per Host.Data entry. The write delegate finds the host whose id
 * matches a record and stores the record's values back, so both delegates depend on the same slot
 * layout in Command_id and CurrentValue.
 */
using System;
using System.Collections.Generic;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternAutoDisconnect
	{
		public static IDKJSONConvertPattern Create(params string[] dataNames)
		{
			Func<object, int, BRIVIRIOPropertyAPIData, object> GetData = (dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData) =>
			{
				string[] commandIds = propertyData.Command_id;
				string[] param = propertyData.CurrentValue;
				string valueType = commandIds[0];
				// Finds the host position by the first command id, which the read delegate fills
				// with Host.Data[index].id.
				int index = DynamicHelper.ForIndex(jsonData.Host.Data, (Func<dynamic, bool>)(data => data.id == propertyData.Command_id[0]));
				// Slots 1 and 2 hold the auto-disconnect and disconnect-time values; slot 0 holds
				// the host index and is not read here.
				int paramIndex = int.Parse(param[1]);
				jsonData.AutoDisconnectParam.Param[index].Current = paramIndex;
				jsonData.DisconnectTime.Param[index].Current = int.Parse(param[2]);
				return jsonData;
			};

			Func<string[], object, BRIVIRIOPropertyAPIData[]> propertyDatas = (string[] ports, dynamic json) =>
			{
				var result = new List<BRIVIRIOPropertyAPIData>();
				int num = json.Host.Data.Count;
				for (int index = 0; index < num; index++)
				{
					string id = "";
					string[] commandIds = new string[3];
					commandIds[0] = json.Host.Data[index].id;
					commandIds[1] = json.AutoDisconnectParam.Data[index].id;
					// DisconnectTime.Data is read as one object, not indexed, so every record gets
					// the same id in this slot.
					commandIds[2] = json.DisconnectTime.Data.id;
					string[] values = new string[] { index.ToString(), null, null };
					values[1] = json.AutoDisconnectParam.Param[index].Current;
					values[2] = json.DisconnectTime.Param[index].Current;
					string[] names = values;

					result.Add(new BRIVIRIOPropertyAPIData(commandIds, names, id, false));
				}
				return result.ToArray();
			};

			return new IDKJSONConvertPattern(GetData, propertyDatas, 0);
		}
	}
}
