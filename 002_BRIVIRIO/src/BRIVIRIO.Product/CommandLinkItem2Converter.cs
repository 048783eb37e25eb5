/*
 * Turns a "CommandLink" setting element read from XML into a store node and into setting-item
 * metadata. Convert builds its initial value in three steps: ConvertToInfoTable passes the
 * element's Events child to CommandLinkSettingItem2Converter.MakeInfoTable, GetCreator wraps that
 * table in a CommandLinkCreator, and the creator makes the link for the item number. GetCreator is
 * also public through ICreatableCreator, so other callers get a creator built from the same table.
 * The optional range predicate comes from the same element. Because ConvertToInfoTable rejects any
 * Class other than "CommandLink", Convert and GetCreator both throw ArgumentException for elements
 * of another class.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using BRIVIRIO.Utility;

namespace BRIVIRIO.Product
{
    internal class CommandLinkItem2Converter : ISettingItem2Converter, ICreatableCreator
    {
        /// <summary>
        /// Returns the same text that ConvertToInfoTable requires in the element's Class child.
        /// </summary>
        public string Key { get { return ("CommandLink"); } }

        /// <summary>
        /// The store node is named by the decimal form of number. It gets the created link both as
        /// its value and as its fourth argument, and it gets a null predicate unless Validate is
        /// "Range".
        /// </summary>
        public StoreNode Convert(int number, XElement settingItem1Element, ProductModelSpecific specific = null)
        {
            var initialValue = ConvertToInitialValue(number, settingItem1Element, specific);
            var predicate = MakePredicicate(settingItem1Element);
            return (new StoreNode(number.ToString(), initialValue, predicate, initialValue));
        }

        /// <summary>
        /// Type.GetType returns null when the Class text does not resolve to a loadable type name.
        /// The initial value and Count stay as raw strings, and no item list is supplied.
        /// </summary>
        public SettingItemInfo CreateSettingItemInfo(XElement settingItem1Element)
        {
            Type type = Type.GetType(settingItem1Element.Element("Class").Value);

            string initialValue = settingItem1Element.Element("InitialValue").Value;
            string count = settingItem1Element.Element("Count").Value;
            var predicate = MakePredicicate(settingItem1Element);
            return (new SettingItemInfo(type, initialValue, count, null, predicate));
        }

        private CommandLink ConvertToInitialValue(int number, XElement settingItem1Element, ProductModelSpecific specific)
        {
            var valeus = settingItem1Element.Element("InitialValue").Value.Split(',');

            // The cast holds because GetCreator always constructs a CommandLinkCreator.
            var creator = (CommandLinkCreator)GetCreator(settingItem1Element);
            // Only the item number reaches the creator. The second argument is null, and specific
            // is not passed on.
            return creator.Create(number, null);
        }

        public ICreator GetCreator(XElement settingItem1Element)
        {
            return new CommandLinkCreator(ConvertToInfoTable(settingItem1Element));
        }

        private Dictionary<int, CommandLinkInfo> ConvertToInfoTable(XElement settingItem1Element)
        {
            // This is an exact, case-sensitive comparison, so text such as "commandlink" throws.
            if(settingItem1Element.Element("Class").Value != "CommandLink")
            {
                throw new ArgumentException();
            }

            return CommandLinkSettingItem2Converter.MakeInfoTable(settingItem1Element.Element("Events"));
        }

        /// <summary>
        /// A predicate is built only when Validate is "Range"; any other text gives null. The
        /// bounds come from the Maxmum and Minimum children. A missing child makes .Value throw
        /// NullReferenceException, and non-numeric text makes int.Parse throw FormatException. The
        /// predicate accepts only a boxed int, and both ends of the range are inclusive. Example
        /// with Minimum 0 and Maximum 10: 10 passes, 11 fails, and the string "5" fails the type
        /// check.
        /// </summary>
        private static Predicate<object> MakePredicicate(XElement settingItem1Element)
        {
            Predicate<object> predicate = null;
            switch (settingItem1Element.Element("Validate").Value)
            {
                case "Range":
                    var range = settingItem1Element.Element("Range");
                    int max = int.Parse(range.Element("Maxmum").Value);
                    int min = int.Parse(range.Element("Minimum").Value);
                    predicate = (s) =>
                    {
                        if (!(s is int))
                        {
                            return (false);
                        }
                        int value = (int)s;
                        if (max < value || value < min)
                        {
                            return (false);
                        }
                        return (true);
                    };
                    break;
                default:
                    break;
            }
            return (predicate);
        }
    }
}
