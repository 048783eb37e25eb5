/*
 * Maps the Input setting to an int by parsing the element text through IntSpecificConverter.
 */
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class InputSpecificConverter : ISpecificConverter
    {
        public string Key => "Input";
        public object Convert(XElement specificElement)
        {
            return IntSpecificConverter.Convert(specificElement);
        }
    }
}
