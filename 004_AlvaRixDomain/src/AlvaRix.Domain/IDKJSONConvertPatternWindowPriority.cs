/*
 * Builds a convert pattern for a priority menu held in JSON under the given menu name. The
 * converter finds the command requested by the property data and moves it to the priority slot
 * where its id sits, and the entry that held that slot takes the command's old slot. The executer
 * then turns each entry's current slot into one property command.
 */
namespace AlvaRix.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AlvaRix.Utilities;
    using BRIVIRIO;
    using System.Web;
    using BRIVIRIOFlux;

    internal class IDKJSONConvertPatternWindowPriority
    {
        /// <summary>
        /// 설명 :  인스턴스 생성
        /// </summary>
        public static IDKJSONConvertPattern Create(string menuName)
        {
            Func<dynamic, int, BRIVIRIOPropertyAPIData, dynamic> converter = delegate (dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData propertyData)
            {
                dynamic command = null;
                dynamic param = null;
                int index = -1;

                // The first entry whose Data holds the requested id becomes the command, and index
                // is that id's position in its Data.
                foreach (var data in jsonData[menuName])
                {
                    Func<dynamic, bool> delegateFunction = delegate (dynamic data)
                    {
                        return (data.id == propertyData.Command_id[0]);
                    };

                    index = DynamicHelper.ForIndex(data.Data, delegateFunction);

                    if (0 <= index)
                    {
                        command = data;
                        break;
                    }
                }

                // Finds the entry already holding that slot, which may be the command itself,
                // making the swap below change nothing.
                foreach (var data in jsonData[menuName])
                {
                    if (data.Param.Current == (index))
                    {
                        param = data;
                        break;
                    }
                }

                // Example: A has Current 0 and B has Current 2, and the id is at index 2 of A's
                // Data. Then B gets 0 and A gets 2; jsonData is changed in place.
                if (command != null)
                {
                    if (param != null)
                    {
                        param.Param.Current = command.Param.Current;
                    }

                    command.Param.Current = index;
                }

                return jsonData;
            };

            Func<String[], dynamic, BRIVIRIOPropertyAPIData[]> executer = delegate (String[] ports, dynamic json)
            {
                List<BRIVIRIOPropertyAPIData> list = new List<BRIVIRIOPropertyAPIData>();

                foreach (var data in json[menuName])
                {
                    Int32 index = data.Param.Current;
                    String commandID = data.Data[index].id;
                    // Only the first port is used, so ports must hold at least one element.
                    String targetPort = ports[0];

                    list.Add(new BRIVIRIOPropertyAPIData(commandID, index.ToString(), targetPort, false));
                }

                return list.ToArray();
            };

            return new IDKJSONConvertPattern(converter, executer, 0);
        }
    }
}
