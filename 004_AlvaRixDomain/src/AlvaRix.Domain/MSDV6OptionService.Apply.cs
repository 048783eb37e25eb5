/*
 * Rewrites a product's input, output, audio-output and RS-232C port settings, plus its
 * command-edit properties, to match the option boards fitted. Each property is read as a dynamic
 * JSON-backed object and edited using the board models of input connector 6, output connector 1
 * and, when present, output connector 2. It is then sent back through the dispatcher. Command-edit
 * properties are dispatched inside their loop, and the five settings properties are dispatched
 * together at the end, after all their edits.
 */
using System;
using System.Linq;
using AlvaRix.Utilities;
using BRIVIRIOFlux;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    public partial class MSDV6OptionService : IOptionService
    {
        void Apply(BRIVIRIO.Product.ProductModelUnit productModelUnit, BRIVIRIOFlux.Dispatcher dispatcher, OptionConnectorGroup optionConnectors)
        {
            // With no connector group there is nothing to apply, so none of the properties is read
            // or dispatched.
            if (optionConnectors == null) { return; }

            dynamic inputPort = productModelUnit.GetValueFromProprtyName("property/inputsettings/port.json");
            var inputOptionConnector = optionConnectors.Search(OptionConnectorType.In, 6);

            inputPort.PortType[0].Port[5].pattern = ConvertBoardModelToValueInInputSettings(inputOptionConnector.BoardModel);

            dynamic inputConnector = productModelUnit.GetValueFromProprtyName("property/inputsettings/input_connector.json");

            inputConnector.Connector.Param[5].Current = ConvertBoardModelToValueInInputConnector(inputOptionConnector.BoardModel);

            dynamic outputPort = productModelUnit.GetValueFromProprtyName("property/outputsettings/port.json");
            var outputOptionConnector = optionConnectors.Search(OptionConnectorType.Out, 1);

            outputPort.PortType[0].Port[1].name = ConvertBoardModelToNameInOutputSettings(outputOptionConnector.BoardModel, 1);
            outputPort.PortType[0].Port[1].pattern = ConvertBoardModelToValueInOutputSettings(outputOptionConnector.BoardModel);

            dynamic outputAudioPort = productModelUnit.GetValueFromProprtyName("property/outputaudiosettings/port.json");

            outputAudioPort.PortType[0].Port[1].name = ConvertBoardModelToNameInOutputSettings(outputOptionConnector.BoardModel, 1);

            dynamic rs232c = productModelUnit.GetValueFromProprtyName("property/rs232csettings/port.json");

            rs232c.PortType[0].Port[1].name = ConvertBoardModelToNameInOutputSettings(outputOptionConnector.BoardModel, 1);

            // The count is taken once, before the port list is replaced further down, so the
            // last-slot and second-to-last-slot indexes refer to the same list. For example, with
            // 8 ports, the input name goes to index 7 and the output 2 name to index 6.
            int rs232cCount = rs232c.PortType[0].Port.Count;

            rs232c.PortType[0].Port[rs232cCount - 1].name = ConvertBoardModelToNameInRS232CInput(inputOptionConnector.BoardModel);

            // Output connector 2 is optional; when absent, its output, audio and RS-232C slots
            // keep their loaded values.
            if (optionConnectors.Contains(OptionConnectorType.Out, 2))
            {
                var rs232Out = optionConnectors.Search(OptionConnectorType.Out, 2);

                outputPort.PortType[0].Port[3].name = ConvertBoardModelToNameInOutputSettings(rs232Out.BoardModel, 2);
                outputPort.PortType[0].Port[3].pattern = ConvertBoardModelToValueInOutputSettings(rs232Out.BoardModel);

                outputAudioPort.PortType[0].Port[3].name = ConvertBoardModelToNameInOutputSettings(rs232Out.BoardModel, 2);

                rs232c.PortType[0].Port[rs232cCount - 2].name = ConvertBoardModelToNameInOutputSettings(rs232Out.BoardModel, 2);
            }

            var cecControl = this.GetCECControlPorts(optionConnectors);

            foreach (string path in MSD_V6SeriesPropertyNamePatterns.GetCommandEditPropertyName(productModelUnit))
            {
                dynamic property = productModelUnit.GetValueFromProprtyName(path);
                // The entry whose id is "RS-232C_IN6B" is located in each command-edit property.
                // It is marked active only when input connector 6 has a nonzero board model.
                Func<dynamic, bool> isInput6B = (data) => data.id == "RS-232C_IN6B";
                int index = DynamicHelper.ForIndex(property.RS232CLAN.Data, isInput6B);

                property.RS232CLAN.Data[index].active = inputOptionConnector.BoardModel != 0;
                property.CECControl.Port = cecControl;

                productModelUnit.DispatchFromProprtyName(dispatcher, path, (object)property);
            }

            // The replacement is built after the renames above, so GetRS232CPorts receives the
            // already-renamed rs232c object.
            rs232c.PortType[0].Port = GetRS232CPorts(rs232c, optionConnectors, inputOptionConnector);

            productModelUnit.DispatchFromProprtyName(dispatcher, "property/inputsettings/port.json", (object)inputPort);
            productModelUnit.DispatchFromProprtyName(dispatcher, "property/inputsettings/input_connector.json", (object)inputConnector);
            productModelUnit.DispatchFromProprtyName(dispatcher, "property/outputsettings/port.json", (object)outputPort);
            productModelUnit.DispatchFromProprtyName(dispatcher, "property/outputaudiosettings/port.json", (object)outputAudioPort);
            productModelUnit.DispatchFromProprtyName(dispatcher, "property/rs232csettings/port.json", (object)rs232c);
        }
    }
}
