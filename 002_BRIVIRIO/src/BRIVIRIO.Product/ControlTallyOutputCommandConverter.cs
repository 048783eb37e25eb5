/*
 * Converts a tally output command to and from a comma-separated list of strings.
 * ToCommandParameters writes delay, port number and memo, then a pin number, control and
 * pulse-width triple per tally pin. Parse reads the first four fields by position and passes the
 * rest to ParseTallyPinCollection, which rebuilds the triples.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    public static class ControlTallyOutputCommandConverter
    {
        public static string ToCommandParameters(ControlTallyOutputCommand externalCommand)
        {
            var delay               = externalCommand.Delay;
            var portNumber          = externalCommand.PortNumber;
            var memo                = externalCommand.Memo;
            var tallyPinParameters  = ToTallyPinsPatemeters(externalCommand.TallyPins);

            return (string.Join(",", delay, portNumber, memo, tallyPinParameters));
        }

        private static string ToTallyPinsPatemeters(TallyPinGroup tallyPins)
        {
            string str = string.Empty;
            foreach (var pins in tallyPins)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    str += ",";
                }
                // Each pin adds three fields, and the comma is inserted only between pins, so two
                // pins give six values.
                str = str + pins.PinNo.ToString() + "," + pins.PinControl.ToString() + "," + pins.PalseWidth.ToString();
            }
            return (str);
        }

        public static ControlTallyOutputCommand Parse(System.Collections.Generic.IEnumerable<string> parameters)
        {
            // A list shorter than four values makes the indexing throw, and a non-numeric field
            // makes int.Parse throw FormatException.
            var	values		= parameters.ToArray();
            int delay		= int.Parse(values[0]);
            int portNumber	= int.Parse(values[1]);
            int pinsCount		= int.Parse(values[2]);
            string 	memo		= values[3];

            var tallyPins = ParseTallyPinCollection(values.Skip(4));

            return (new ControlTallyOutputCommand(memo, portNumber, tallyPins));
        }

        private static TallyPinGroup ParseTallyPinCollection(System.Collections.Generic.IEnumerable<string> parameters)
        {
            var tallyPins = new List<TallyPin>();
            var values = parameters.ToArray();
            // Walks the values three at a time, and one or two leftover values are ignored. For
            // example, 7 values give 7 / 3 - 1 = 1, so i runs 0 and 1 and the seventh value is
            // dropped.
            for (int i = 0; i <= values.Length / 3 - 1; ++i)
            {
                var pinNo = int.Parse(values[i * 3 + 0]);
                var pinConrol = (PinControl)int.Parse(values[i * 3 + 1]);
                var pinPalseWidth = int.Parse(values[i * 3 + 2]);
                var tallyPin = new TallyPin(pinNo, pinConrol, pinPalseWidth);
                tallyPins.Add(tallyPin);
            }
            return (new TallyPinGroup(tallyPins));
        }
    }
}
