/*
 * Maps the Toggle setting to a list of PatternValue by delegating to ValueObjectSpecificConverter.
 */
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class ToggleSpecificConverter : ISpecificConverter
    {
        public string Key => "Toggle";
        public object Convert(XElement specificElement)
        {
            return ValueObjectSpecificConverter.Convert(specificElement);
        }
       
    }

}
