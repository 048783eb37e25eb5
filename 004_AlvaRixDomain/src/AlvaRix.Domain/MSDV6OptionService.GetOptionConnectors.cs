/*
 * Builds the option connector group for a product model unit from its input and output port
 * settings: one input connector and one or two output connectors, each typed by converting a
 * port's pattern value to a board model.
 */
using System.Collections.Generic;
using BRIVIRIO.Product;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    public partial class MSDV6OptionService : IOptionService
    {
        /// <summary>
        ///     オプションコネクターグループを取得する
        /// </summary>
        /// <param name="productModelUnit">製品型式ユニット</param>
        /// <returns>オプションコネクターグループ</returns>
        private OptionConnectorGroup GetOptionConnectors(ProductModelUnit productModelUnit)
        {
            var connections = new List<OptionConnector>();

            //列車選択と給電位置
            var inputSetting = productModelUnit.GetValueFromProprtyName("property/inputsettings/port.json");
            // Only the port at index 5 of the first port type is read, and it becomes input
            // connector number 6.
            var inputPattern = (int)inputSetting.PortType[0].Port[5].pattern;

            //入力タイプ
            var inputType = ConvertValueToBoardModelInInputSettings(inputPattern);
#pragma warning restore CA1416
            connections.Add(new OptionConnector(OptionConnectorType.In, 6, inputType));

            //出力パターン
#pragma warning disable CA1416
            var outputSetting = productModelUnit.GetValueFromProprtyName("property/outputsettings/port.json");
            // The output port at index 1 becomes output connector number 1.
            var outputPattern = (int)outputSetting.PortType[0].Port[1].pattern;
            var outputType = ConvertValueToBoardModelInOutputSettings(outputPattern);
#pragma warning restore CA1416

            connections.Add(new OptionConnector(OptionConnectorType.Out, 1, outputType));
#pragma warning disable CA1416
            // Index 3 is read next, so a second output connector is added only when at least four
            // ports exist; with three, the group holds two connectors.
            if (4 <= (int)outputSetting.PortType[0].Port.Count)
#pragma warning restore CA1416
            {
                var outputPattern2 = (int)outputSetting.PortType[0].Port[3].pattern;
                var outputType2 = ConvertValueToBoardModelInOutputSettings(outputPattern2);
                connections.Add(new OptionConnector(OptionConnectorType.Out, 2, outputType2));
            }

            // The group keeps the order connectors were added: input first, then outputs.
            return new OptionConnectorGroup(connections);
        }
    }
}
