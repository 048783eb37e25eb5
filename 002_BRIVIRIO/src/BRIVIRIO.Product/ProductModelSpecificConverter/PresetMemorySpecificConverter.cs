/*
 * Maps the PresetMemory setting to an int by parsing the element text through
 * IntSpecificConverter.
 */
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class PresetMemorySpecificConverter : ISpecificConverter
    {
        public string Key => "PresetMemory";
        public object Convert(XElement specificElement)
        {
            return IntSpecificConverter.Convert(specificElement);
        }
    }
}
