/*
 * Converts an "MSDTestPattern" setting element into a store node holding an MSDTestPattern. The
 * pattern and the level come from two comma-separated fields of InitialValue. Metadata and the
 * optional range predicate are built the same way as in the other setting-item converters.
 */
using System;
using System.Xml.Linq;
using BRIVIRIO.Utility;

namespace BRIVIRIO.Product
{
    internal class MSDTestPatternSettingItem2Converter : ISettingItem2Converter
    {
        public string Key { get { return ("MSDTestPattern"); } }

        /// <summary>
        /// specific is accepted but not used; the value depends only on the element.
        /// </summary>
        public StoreNode Convert(int number, XElement settingItem1Element, ProductModelSpecific specific = null)
        {
            var initialValue = ConvertToInitialValue(settingItem1Element);
            var predicate = MakePredicicate(settingItem1Element);
            return (new StoreNode(number.ToString(), initialValue, predicate, initialValue));
        }

        /// <summary>
        /// InitialValue stays as the unsplit "pattern,level" text.
        /// </summary>
        public SettingItemInfo CreateSettingItemInfo(XElement settingItem1Element)
        {
            Type type = Type.GetType(settingItem1Element.Element("Class").Value);

            string initialValue = settingItem1Element.Element("InitialValue").Value;
            string count = settingItem1Element.Element("Count").Value;
            var predicate = MakePredicicate(settingItem1Element);
            return (new SettingItemInfo(type, initialValue, count, null, predicate));
        }

        /// <summary>
        /// Needs at least two fields, or IndexOutOfRangeException is thrown. Example: "2,50" gives
        /// pattern number 2 and level 50. Any fields after the second are ignored.
        /// </summary>
        private MSDTestPattern ConvertToInitialValue(XElement settingItem1Element)
        {
            var values = settingItem1Element.Element("InitialValue").Value.Split(',');
            // The number is cast to TestPatternMSDPatterns without checking that it is a defined
            // member.
            var patternNo = (TestPatternMSDPatterns)int.Parse(values[0]);
            var level = int.Parse(values[1]);
            return (new MSDTestPattern(patternNo, level));
        }

        /// <summary>
        /// Returns null unless Validate is "Range". The predicate then accepts only a boxed int
        /// within Minimum..Maxmum, both ends inclusive.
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
