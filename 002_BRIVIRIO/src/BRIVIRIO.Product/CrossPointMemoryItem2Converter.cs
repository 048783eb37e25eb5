/*
 * Converts a "CrossPointMemory" setting element into a store node holding an int, and into
 * setting-item metadata. The Validate element can add an inclusive range predicate.
 * CreateSettingItemInfo and CreateMenuInfo build the same SettingItemInfo from the same element.
 */
using System;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class CrossPointMemoryItem2Converter : ISettingItem2Converter
    {
        public string Key { get { return ("CrossPointMemory"); } }

        public StoreNode Convert(int number, XElement settingItem1Element, ProductModelSpecific specific = null)
        {
            // The whole InitialValue text is parsed as one int. Unlike the Int32 converter, it
            // does not go through ISettingItem2ConverterHelper.ExtractInitialValuePart, so text in
            // the per-number range form fails here with FormatException.
            int initialValue = int.Parse(settingItem1Element.Element("InitialValue").Value);
            var predicate = MakePredicicate(settingItem1Element);
            return (new StoreNode(number.ToString(), initialValue, predicate, initialValue));
        }

        public SettingItemInfo CreateSettingItemInfo(XElement settingItem1Element)
        {
            // Type.GetType yields null for a name it cannot resolve, and that null is passed on
            // unchecked.
            Type type = Type.GetType(settingItem1Element.Element("Class").Value);

            string initialValue = settingItem1Element.Element("InitialValue").Value;
            string count = settingItem1Element.Element("Count").Value;
            var predicate = MakePredicicate(settingItem1Element);
            return (new SettingItemInfo(type, initialValue, count, null, predicate));
        }

        /// <summary>
        /// Gives the same result as CreateSettingItemInfo. The initial value and Count stay as raw
        /// strings, and the item list is null.
        /// </summary>
        public SettingItemInfo CreateMenuInfo(XElement settingItem1Element)
        {
            Type type = Type.GetType(settingItem1Element.Element("Class").Value);

            string initialValue = settingItem1Element.Element("InitialValue").Value;
            string count = settingItem1Element.Element("Count").Value;
            var predicate = MakePredicicate(settingItem1Element);
            return (new SettingItemInfo(type, initialValue, count, null, predicate));
        }

        /// <summary>
        /// Returns null unless Validate is "Range". The upper and lower bounds are tested
        /// separately, but together they accept the same inclusive range as the other converters.
        /// Example with Minimum 1 and Maximum 8: 0 fails, 1 passes, 8 passes, 9 fails, and a boxed
        /// long fails the int type check.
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
                        if (max < value)
                        {
                            return (false);
                        }
                        if (value < min)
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
