/*
 * Maps the Port setting to a list of PatternValue by delegating to ValueObjectSpecificConverter.
 */
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class PortSpecificConverter : ISpecificConverter
    {
        public string Key => "Port";
        public object Convert(XElement specificElement)
        {
            return ValueObjectSpecificConverter.Convert(specificElement);
        }
    }
}
