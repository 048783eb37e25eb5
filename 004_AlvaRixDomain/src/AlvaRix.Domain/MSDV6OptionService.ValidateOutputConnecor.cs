/*
 * Compares a device's output port settings against a target port JSON, and maps option-board
 * models to and from the integer codes, connector values, port names and CEC port lists used by
 * input and output settings. ValidateOutputConnecor reads the current port.json from the device
 * settings and the target one through the supplied function, then compares their patterns. The
 * input-settings and output-settings converters form inverse pairs. GetCECControlPorts builds a
 * JSON port array and calls IfNeededAddPortObject to add a B port for each HDBaseT output.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using BRIVIRIO.Utility;
using BRIVIRIO.Product;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Metadata;

namespace AlvaRix.Domain
{
    public partial class MSDV6OptionService : IOptionService
    {
        private bool ValidateOutputConnecor(ProductModelUnit deviceSettings ,Func<string ,string> getTargetJsonFunc)
        {
            dynamic optionConnectorsSource = (deviceSettings.GetValueFromProprtyName("property/outputsettings/port.json") as dynamic);
            dynamic optionConnectorsPatterns = JsonConvert.DeserializeObject(getTargetJsonFunc.Invoke("property/outputsettings/port.json"));
            // The loop bound comes from the source port list only, so the target list must have at
            // least as many ports at each checked index.
            int count = optionConnectorsSource.PortType[0].Port.Count;

            // Only every third port is checked, starting at index 1. For example, a count of 7
            // gives Range(0, 2), which checks indices 1 and 4. A count below 3 checks nothing and
            // returns true.
            foreach (int i in Enumerable.Range(0 ,count / 3))
            {
                int sorceIndex = i * 3 + 1;
                // The patterns are compared as dynamic values, and the first mismatch ends the
                // check with false.
                if (optionConnectorsSource.PortType[0].Port[sorceIndex].pattern
                    != optionConnectorsPatterns.PortType[0].Port[sorceIndex].pattern)
                {
                    return false;
                }
            }
            return true;
        }
        #region private

        /// <summary>
        /// This is the inverse of ConvertBoardModelToValueInInputSettings for codes 0 to 3. Any
        /// other code throws NotImplementedException.
        /// </summary>
        private OptionConnectorBoardModel ConvertValueToBoardModelInInputSettings(int value)
        {
            switch (value)
            {
                case 2:
                    return OptionConnectorBoardModel.HDBaseT;
                case 1:
                    return OptionConnectorBoardModel.SDVoEFiber;
                case 3:
                    return OptionConnectorBoardModel.SDVoECat;
                case 0:
                    return OptionConnectorBoardModel.None;

                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// This is the inverse of ConvertBoardModelToValueInOutputSettings, which accepts only
        /// codes 1 and 2.
        /// </summary>
        private OptionConnectorBoardModel ConvertValueToBoardModelInOutputSettings(int value)
        {
            switch (value)
            {
                case 1:
                    return OptionConnectorBoardModel.HDBaseT;
                case 2:
                    return OptionConnectorBoardModel.SDVoE;

                default:
                    throw new NotImplementedException();
            }
        }
        private int ConvertBoardModelToValueInInputSettings(OptionConnectorBoardModel boardModel)
        {
            switch (boardModel)
            {
                case OptionConnectorBoardModel.HDBaseT:
                    return 2;
                case OptionConnectorBoardModel.SDVoEFiber:
                    return 1;
                case OptionConnectorBoardModel.SDVoECat:
                    return 3;
                case OptionConnectorBoardModel.None:
                    return 0;

                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Collapses the models into two values: 0 for HDBaseT and SDVoE, and 1 for the fiber and
        /// cat variants. None throws.
        /// </summary>
        private int ConvertBoardModelToValueInInputConnector(OptionConnectorBoardModel boardModel)
        {
            switch (boardModel)
            {
                case OptionConnectorBoardModel.HDBaseT:
                case OptionConnectorBoardModel.SDVoE:
                    return 0;
                case OptionConnectorBoardModel.SDVoEFiber:
                case OptionConnectorBoardModel.SDVoECat:
                    return 1;

                default:
                    throw new NotImplementedException();
            }
        }

        private int ConvertBoardModelToValueInOutputSettings(OptionConnectorBoardModel boardModel)
        {
            switch (boardModel)
            {
                case OptionConnectorBoardModel.HDBaseT:
                    return 1;
                case OptionConnectorBoardModel.SDVoE:
                    return 2;

                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// For number 2, HDBaseT yields "HDBaseT OUT 2B" and SDVoE yields "10GbE OUT2B".
        /// </summary>
        private string ConvertBoardModelToNameInOutputSettings(OptionConnectorBoardModel boardModel ,int number)
        {
            switch (boardModel)
            {
                case OptionConnectorBoardModel.HDBaseT:
                    return "HDBaseT OUT " + number + "B";
                case OptionConnectorBoardModel.SDVoE:
                    return "10GbE OUT" + number + "B";

                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Returns a fixed name for port 6B. Both SDVoE variants share one name.
        /// </summary>
        private string ConvertBoardModelToNameInRS232CInput(OptionConnectorBoardModel boardModel)
        {
            switch (boardModel)
            {
                case OptionConnectorBoardModel.HDBaseT:
                    return "HDBaseT IN 6B";
                case OptionConnectorBoardModel.SDVoEFiber:
                case OptionConnectorBoardModel.SDVoECat:
                    return "10GbE IN 6B";
                case OptionConnectorBoardModel.None:
                    return "None";

                default:
                    throw new NotImplementedException();
            }
        }
        private JArray GetCECControlPorts(OptionConnectorGroup optionConnectors)
        {
            List<JObject> ports = new List<JObject>();

            // Lists two outputs when the group contains Out connector 2, and otherwise one.
            int count = optionConnectors.Contains(OptionConnectorType.Out ,2) ? 2 : 1;

            foreach (int i in Enumerable.Range(1 ,count))
            {
                // Each output always gets an A port. For example, with both outputs on HDBaseT the
                // array becomes OUT1A, OUT1B, OUT2A, OUT2B.
                var port = JObject.Parse("{\"name\":\"" + $"OUT{i}A" + "\",\"id\":\"" + $"OUT{i}A" + "\"}") as JObject;
                ports.Add(port);
                // The BoardModel of the Search result is read directly, so an output is expected
                // to exist for each listed number.
                var optionConnector = optionConnectors.Search(OptionConnectorType.Out ,i);
                IfNeededAddPortObject(ports ,optionConnector.BoardModel ,i);
            }

            return new JArray(ports);
        }
        /// <summary>
        /// SDVoE adds nothing. Any model other than HDBaseT or SDVoE throws, which also stops
        /// GetCECControlPorts.
        /// </summary>
        private void IfNeededAddPortObject(List<JObject> ports ,OptionConnectorBoardModel boardModel ,int number)
        {
            switch (boardModel)
            {
                case OptionConnectorBoardModel.HDBaseT:
                    var port = JObject.Parse("{\"name\":\"" + $"OUT{number}B" + "\",\"id\":\"" + $"OUT{number}B" + "\"}") as JObject;
                    ports.Add(port);
                    break;
                case OptionConnectorBoardModel.SDVoE:
                    break;

                default:
                    throw new NotImplementedException();
            }
        }
        #endregion
    }
}
