/*
 * Builds IDKJSONConvertPattern objects from two delegates that move menu selections between
 * BRIVIRIOPropertyAPIData items and a dynamic JSON object keyed by data name. The add delegate
 * finds, in each named Data list, the entry whose id equals Command_id[0] and stores that position
 * as the port's Param Current. The convert delegate turns each port's stored Current back into
 * property items. CreateOfSpecifyUnusedPort works the same way but leaves listed ports out of the
 * conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlvaRix.Utilities;
namespace AlvaRix.Domain
{
    class IDKJSONConvertPatternItemMenues
    {
        public static IDKJSONConvertPattern Create(params string[] dataNames)
        {

            //idkies[0].id=command_id 
            Func<dynamic,int,BRIVIRIOPropertyAPIData,object> add = (jsonData, portIndex, propertyData) => {
                var commandid = propertyData.Command_id;//CommandId为区分PortDataUnit数据项目的ID
                var currentValue = propertyData.CurrentValue;
                Func<dynamic, bool> where =  data => data.id == propertyData.Command_id[0];//CommandId为区分PortDataUnit数据项目的ID     
                foreach (string dn in dataNames)
                {
                    int writeIndex = DynamicHelper
                       .ForIndex(jsonData[dn].Data, where);

                    // When ForIndex gives a negative result, that port's Current for this data
                    // name keeps its earlier value.
                    if (writeIndex >= 0)
                    {
                        jsonData[dn].Param[portIndex].Current = writeIndex;
                    }
                }
                return jsonData;
             
            }; 
       
            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> convert = (ports, json) =>
            {

                List<BRIVIRIOPropertyAPIData> list = new List<BRIVIRIOPropertyAPIData>();
                // p indexes both ports and each Param list, so Param must line up with ports by
                // position. The output is grouped by port, then by data name: 2 ports and 3 names
                // give 6 items.
                for (int p = 0; p < ports.Length; p++)
                {
              
                    string port = ports[p];

                    foreach (string dn in dataNames)
                    {
                        // Current must be a valid index into Data. The id at that index becomes
                        // the value, and the index as a string becomes the second argument.
                        int writeIndex =(int)( json[dn].Param[p].Current );
                        string currentValue = json[dn].Data[writeIndex].id;
                        list.Add(new BRIVIRIOPropertyAPIData(currentValue, writeIndex.ToString(), port)) ;
                    }
                }
                return list.ToArray();


            };
            return new IDKJSONConvertPattern(add, convert);    
        }
        /// <summary>
        /// The excluded ports affect only convert. Add still writes Current at any port index it is
        /// given.
        /// </summary>
        public static IDKJSONConvertPattern CreateOfSpecifyUnusedPort(string[] dataNames,params string[] unUsedPort)
        {
            //idkies[0].id=command_id 
            Func<dynamic,int,BRIVIRIOPropertyAPIData,object> add = (jsonData, portIndex, propertyData) => {
                var commandid = propertyData.Command_id;//CommandId为区分PortDataUnit数据项目的ID
                var currentValue = propertyData.CurrentValue;
                Func<dynamic, bool> where = data => data.id == propertyData.Command_id[0];//CommandId为区分PortDataUnit数据项目的ID     
           
             
                foreach (string dn in dataNames)
                {
                    int writeIndex = DynamicHelper
                       .ForIndex(jsonData[dn].Data, where);

                    if (writeIndex >= 0)
                    {
                        jsonData[dn].Param[portIndex].Current = writeIndex;
                    }
                }
                return jsonData;
              
            };

            Func<string[], dynamic, BRIVIRIOPropertyAPIData[]> convert = (ports, json) =>
            {
       
                List<BRIVIRIOPropertyAPIData> list = new List<BRIVIRIOPropertyAPIData>();
                for (int p = 0; p < ports.Length; p++)
                {
                 
                    var itemsi = ports[p];
                    string port =(string) itemsi;
                    var unuseport = unUsedPort;
                    // A skipped port still advances p, so later ports keep reading their own Param
                    // entries.
                    bool isUnuse = unuseport.Contains(port);
                    if (isUnuse == false) { 

                    
                    foreach ( dynamic dataName in dataNames)
                    {
                        string dn = (string)dataName;
                        var writeIndex =(int)(json[dn].Param[p].Current );
                        string currentValue = json[dn].Data[writeIndex].id;
                        list.Add(new BRIVIRIOPropertyAPIData(currentValue, writeIndex.ToString(), port)) ;
                    }
                    }
                }
                return list.ToArray();


            };
            return new IDKJSONConvertPattern(add, convert);    
        }
    }
}
