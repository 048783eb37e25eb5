/*
 * Builds a JSON array of RS-232C port objects by copying leading entries of the first port type's
 * Port list, with the port count set by which connectors are fitted.
 */
using AlvaRix.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    public partial class MSDV6OptionService : IOptionService
    {
        private JArray GetRS232CPorts(
            dynamic rs232cPortJson, 
            OptionConnectorGroup optionConnectors, 
            OptionConnector optionConnectorIn6) 
        { 
            var ports = new List<JObject>();

            // Two ports are the base. A second Out connector adds one, and a board on In6 adds
            // another. Example: with both present, count is 4, so Port[0] through Port[3] are
            // copied, and the source list must hold at least that many entries.
            int count = 2;

            if(optionConnectors.Contains(OptionConnectorType.Out, 2))
            {
                count ++;
            }
            if(optionConnectorIn6.BoardModel != OptionConnectorBoardModel.None)
            {
                count ++;
            }

            for (int i = 1; i <= count; i ++)
            {
                var portJson = JObject.Parse(rs232cPortJson.PortType[0].Port[i - 1].ToString());
                ports.Add((JObject)portJson);
            }
            return new JArray(ports);
        }
    }
}
