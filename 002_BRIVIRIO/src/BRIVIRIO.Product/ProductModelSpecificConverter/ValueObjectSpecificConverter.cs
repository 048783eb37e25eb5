/*
 * Turns the Item children of an element's Items child into a list of PatternValue. Each entry is
 * built from the item's Value, parsed as an int, and its Type and Name texts. A missing Items,
 * Value, Type or Name child throws NullReferenceException, and an Items element with no Item
 * children gives an empty list.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    public static class ValueObjectSpecificConverter
    {
        public static object Convert(XElement specificElement)
        {
            List<PatternValue> values = new List<PatternValue>();
            foreach (var itemElement in specificElement.Element("Items").Elements("Item"))
            {
                var value = int.Parse(itemElement.Element("Value").Value);
                var type = itemElement.Element("Type").Value;
                var name = itemElement.Element("Name").Value;
                var info = new PatternValue(value, type, name);

                values.Add(info);
            }

            return values;
        }
    }
}
