/*
 * Maps the Output setting to an int by parsing the element text through IntSpecificConverter.
 */
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class OutputSpecificConverter : ISpecificConverter
    {
        public string Key => "Output";
        public object Convert(XElement specificElement)
        {
            return IntSpecificConverter.Convert(specificElement);
        }
    }
}
