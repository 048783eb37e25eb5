/*
 * Builds display power names from the DISPLAY serial list. Even positions get POWER and On
 * appended, and odd ones get POWER and Off, so index 0 ends in On and index 1 in Off.
 */
using BRIVIRIO.Utility;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    public class DisplayPowerNameListGenerator
    {
        public static List<string> Generate(int count)
        {
            return SerialNameListGenerator.Generate(Product.Properties.Resources.DISPLAY, count, SerialType.Number, true).Select((s, index) =>  index % 2 != 0 ? (s + " " + Product.Properties.Resources.POWER + " " + Properties.Resources.Off) : (s + " " + Product.Properties.Resources.POWER + " " + Properties.Resources.On)).ToList();
        }
    }
}
