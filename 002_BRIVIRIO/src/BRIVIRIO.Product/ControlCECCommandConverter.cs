/*
 * Converts a CEC control command to and from a comma-separated list of strings.
 * ToCommandParameters writes the header fields and then one output,command pair per CEC output.
 * Parse reads the header by fixed position and passes everything after the fifth field to
 * ParseCECOutputs, which rebuilds the pairs.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    public static class ControlCECCommandConverter
    {
        public static string ToCommandParameters(ControlCECCommand externalCommand)
        {
            var delay = externalCommand.Delay;
            var portNumber = externalCommand.PortNumber;
            var memo = externalCommand.Memo;
            // The enum is written as its integer value, so Parse can read it back with int.Parse
            // and a cast.
            var processingNoReply = (int)externalCommand.ProcessingNoReply;
            var cecOutputParameters = ToCECOutputsPatemeters(externalCommand.CECOutputs);

            // With an empty output group the last joined value is an empty string, so the result
            // ends in a comma, as in "0,1,memo,2,".
            return (string.Join(",", delay, portNumber, memo, processingNoReply, 
                    cecOutputParameters));
        }

        private static string ToCECOutputsPatemeters(CECOutputGroup cecOutputs)
        {
            string str = string.Empty;
            foreach (var pins in cecOutputs)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    str += ",";
                }
                str = str + pins.Output.ToString() + "," + pins.ControlCommand.ToString() ;
            }
            return (str);
        }

        public static ControlCECCommand Parse(IEnumerable<string> parameters)
        {
            // Fewer than five values makes the array indexing throw, and a non-numeric field makes
            // int.Parse throw FormatException.
            var	values              = parameters.ToArray();
            int delay               = int.Parse(values[0]);
            int portNumber          = int.Parse(values[1]);
            int outputPinsCount     = int.Parse(values[2]);
            string memo             = values[3];
            ProcessingNoReply processingNoReply	= (ProcessingNoReply)(int.Parse(values[4]));
            var cecOutputs = ParseCECOutputs(values.Skip(5));

            return (new ControlCECCommand(processingNoReply, cecOutputs));
        }

        private static CECOutputGroup ParseCECOutputs(IEnumerable<string> parameters)
        {
            var cecOutputs = new List<CECOutput>();
            var values = parameters.ToArray();
            // Walks the values two at a time, and the bound drops an odd trailing value. For
            // example, 5 values give 5 / 2 - 1 = 1, so i runs 0 and 1 and the fifth value is
            // ignored. No values give an empty group.
            for (int i = 0; i <= values.Length / 2 - 1; ++i)
            {
                var output = int.Parse(values[i * 2 + 0]);
                var controlCommand = int.Parse(values[i * 2 + 1]);
                var cecOutput = new CECOutput(output, controlCommand);
                cecOutputs.Add(cecOutput);
            }
            return (new CECOutputGroup(cecOutputs));
        }
    }
}
