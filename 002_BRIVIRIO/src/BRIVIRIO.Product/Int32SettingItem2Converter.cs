/*
 * Converts an "Int32" setting element into a store node holding an int, and into setting-item
 * metadata. Convert first passes InitialValue through
 * ISettingItem2ConverterHelper.ExtractInitialValuePart, so a single element can give different
 * initial values to items with different numbers.
 */
using System;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class Int32SettingItem2Converter : ISettingItem2Converter
    {
        public string Key { get { return ("Int32"); } }

        public StoreNode Convert(int number, XElement settingItem1Element, ProductModelSpecific specific = null)
        {
            // With "::1-4:10,5-8:20", item 3 gets 10. Plain text such as "7" is used as it is for
            // every number.
            var value = ISettingItem2ConverterHelper.ExtractInitialValuePart(number, settingItem1Element.Element("InitialValue").Value);
            int initialValue = int.Parse(value);
            var predicate = MakePredicicate(settingItem1Element);
            return (new StoreNode(number.ToString(), initialValue, predicate, initialValue));
        }

        /// <summary>
        /// InitialValue is kept in its raw form, including any "::" range list, because the
        /// per-number extraction happens only in Convert.
        /// </summary>
        public SettingItemInfo CreateSettingItemInfo(XElement settingItem1Element)
        {
            Type type = Type.GetType(settingItem1Element.Element("Class").Value);

            string initialValue = settingItem1Element.Element("InitialValue").Value;
            string count		= settingItem1Element.Element("Count").Value;
            var predicate		= MakePredicicate(settingItem1Element);
            return (new SettingItemInfo(type, initialValue, count, null, predicate));
        }

        /// <summary>
        /// In this converter the upper bound is read from a child named "Maximum". Both bounds are
        /// inclusive, and only a boxed int can pass. Example with Minimum -5 and Maximum 5: -5
        /// passes and 6 fails.
        /// </summary>
        private static Predicate<object> MakePredicicate(XElement settingItem1Element)
        {
            Predicate<object> predicate = null;
            switch (settingItem1Element.Element("Validate").Value)
            {
                case "Range":
                    var range	= settingItem1Element.Element("Range");
                    int max		= int.Parse(range.Element("Maximum").Value);
                    int min		= int.Parse(range.Element("Minimum").Value);
                    predicate	= (s) =>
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
