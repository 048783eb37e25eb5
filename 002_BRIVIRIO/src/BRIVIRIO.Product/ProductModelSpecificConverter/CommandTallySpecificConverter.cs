/*
 * Maps the CommandTally setting to a list of PatternValue by delegating to
 * ValueObjectSpecificConverter.
 */
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class CommandTallySpecificConverter : ISpecificConverter
    {
        public string Key => "CommandTally";

        public object Convert(XElement specificElement)
        {
            return ValueObjectSpecificConverter.Convert(specificElement);
        }
    }
}
