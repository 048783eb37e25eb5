/*
 * Builds crosspoint names: for each output, one video name per input followed by one audio name
 * per input. So outputCount 2 and inputCount 3 give 2 × (3 + 3) = 12 names, grouped by output.
 */
using BRIVIRIO.Utility;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    public static class SwitchingNameListGeneator
    {
        public static List<string> Generate(int inputCount, int outputCount)
        {
            var outputNames = SerialNameListGenerator.Generate(Product.Properties.Resources.Out, outputCount, SerialType.Number, true);
            var crosspoints = new List<string>();
            foreach (var outputName in outputNames)
            {
                // Each entry is the Video or Audio resource, a colon, the output name, a dash and
                // the input name; the input name list is generated again on each
                // CreateCrossPointNames call.
                var cross = CreateCrossPointNames(outputName, inputCount).Select(s => Product.Properties.Resources.Video + ":" + s).ToList();
                var audio = CreateCrossPointNames(outputName, inputCount).Select(s => Product.Properties.Resources.Audio + ":" + s).ToList();
                crosspoints.AddRange(cross);
                crosspoints.AddRange(audio);
            }
            return crosspoints;
        }

        private static List<string> CreateCrossPointNames(string outputName, int inputCount)
        {
            var inputNames = SerialNameListGenerator.Generate(Product.Properties.Resources.In, inputCount, SerialType.Number, true);
            var crosspoints = new List<string>();
            foreach (var inputName in inputNames)
            {
                crosspoints.Add(outputName + "-" + inputName);
            }
            return crosspoints;
        }
    }
}
