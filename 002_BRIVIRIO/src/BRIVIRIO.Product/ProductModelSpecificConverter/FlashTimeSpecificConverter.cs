/*
 * Maps the FlashTime setting to a list of PatternValue by delegating to
 * ValueObjectSpecificConverter.
 */
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class FlashTimeSpecificConverter : ISpecificConverter
    {
        public string Key => "FlashTime";
        public object Convert(XElement specificElement)
        {
            return ValueObjectSpecificConverter.Convert(specificElement);
        }
    }
}
