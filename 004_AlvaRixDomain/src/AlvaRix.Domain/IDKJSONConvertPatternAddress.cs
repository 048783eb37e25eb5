/*
 * Builds a two-way mapping between a JSON settings object and property data for one named address
 * list: one direction writes each command id's value into the address slot at the matching Data
 * position, and the other reads every slot back in Data order.
 */
namespace AlvaRix.Domain
{
	using System;
	using System.Collections.Generic;
	using AlvaRix.Utilities;

	internal class IDKJSONConvertPatternAddress
	{
		public static IDKJSONConvertPattern Create(string addressName)
		{
			Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> func = (dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData) =>
			{
				var ids = propertyData.Command_id;
				var values = propertyData.CurrentValue;

				var length = ids.Length;

				for (var i = 0; i <= length - 1; i++)
				{
					Func<dynamic, bool> selector = (dynamic data) => data.id == propertyData.Command_id[i];

					int id = DynamicHelper.ForIndex(jsonData.Data, selector);

					// Only a non-negative index from ForIndex is written, so ids absent from Data
					// are skipped; a non-numeric value makes int.Parse throw.
					if (0 <= id)
					{
						jsonData.Param.Current[addressName][id] = int.Parse(values[i]);
					}
				}
				return jsonData;
			};

			Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> func2 = (string[] ports, dynamic json) =>
			{
				var propList = new List<BRIVIRIOPropertyAPIData>();
				int count = json.Data.Count;

				var ids = new List<string>();
				var values = new List<string>();

				var button = "";

				for (int i = 0; i <= count - 1; i++)
				{
					// The address list is read at the same index as Data, so it needs at least as
					// many entries as Data.
					string portId = json.Param.Current[addressName][i];
					string dataId = json.Data[i].id;

					ids.Add(dataId);
					values.Add(portId);
				}
				//スイッチボタンを追加
				ids.Add(json.Button.id.ToString());
				values.Add("1");


				// Every id, with the button last, goes into one property object, so the returned
				// array has a single element.
				propList.Add(new BRIVIRIOPropertyAPIData(ids.ToArray(), values.ToArray(), button, false));
				return propList.ToArray();
			};

			return new IDKJSONConvertPattern(func, func2, 0);
		}
	}
}
