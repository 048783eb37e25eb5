/*
 * Maps the PortNumber setting to a read-only PortNumberTable. Each child element's name becomes a
 * key and its text, parsed as an int, becomes the value. A repeated child name makes
 * Dictionary.Add throw, and non-numeric text throws FormatException.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class PortNumberSpecificConverter : ISpecificConverter
    {
        public string Key => "PortNumber";

        public object Convert(XElement specificElement)
        {
            Dictionary<string, int> portNumbers = new Dictionary<string, int>();
            foreach (var element in specificElement.Elements())
            {
                var key = element.Name.ToString();
                var value = int.Parse(element.Value);
                portNumbers.Add(key, value);
            }

            return new PortNumberTable(portNumbers);
        }
    }
}
