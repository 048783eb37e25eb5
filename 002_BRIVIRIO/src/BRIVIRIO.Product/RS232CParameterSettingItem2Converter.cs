/*
 * Builds RS-232C parameter values from an old-format item whose SubMenu holds four option lists:
 * Baudrate, DataBit, ParityCheck and StopBit. GetCreator turns each list into a PatternValueList
 * with PatternValueSettingItem2Converter.MakeItemList and passes the four, in that order, to an
 * RS232CParameterCreator. ConvertToInitialValue reuses that creator to turn the four
 * comma-separated integers of InitialValue into the node's initial value. The InitialValue
 * positions must therefore follow the SubMenu order. Validation uses the same inclusive Range
 * check as the other converters.
 */
using System;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// <see cref="RS232CParameter"/>をコンバートするコンバータクラスです。
    /// </summary>
    class RS232CParameterSettingItem2Converter : ISettingItem2Converter, ICreatableCreator
    {
        /// <summary>
        /// コンバータを特定するキー情報を取得します。
        /// </summary>
        public string Key => "RS232CParameter";

        /// <summary>
        /// ノードを変換します。
        /// </summary>
        /// <param name="number">設定項目番号</param>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <param name="specific">プロダクト固有の設定情報</param>
        /// <returns>ストアに与える情報</returns>
        public StoreNode Convert(int number, XElement settingItem1Element,ProductModelSpecific specific = null)
        {
            // Building the initial value parses the whole SubMenu, so a malformed option list
            // fails Convert even before the validator is made.
            var initialValue = ConvertToInitialValue(settingItem1Element);
            var predicate = MakePredicicate(settingItem1Element);
            // The created parameter object fills both the current and initial value slots of the
            // node keyed by item number.
            return new StoreNode(number.ToString(), initialValue, predicate, initialValue, null);
        }

        /// <summary>
        /// 設定項目情報を作成します。
        /// </summary>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <returns>設定項目情報</returns>
        public SettingItemInfo CreateSettingItemInfo(XElement settingItem1Element)
        {
            // Type.GetType returns null rather than throwing for an unresolvable Class name.
            var type = Type.GetType(settingItem1Element.Element("Class").Value);
            var defaultValue = settingItem1Element.Element("InitialValue").Value;
            var count = settingItem1Element.Element("Count").Value;
            var predicate = MakePredicicate(settingItem1Element);
            return new SettingItemInfo(type, defaultValue, count, null, predicate);
        }

        /// <summary>
        /// 値を作成するクリエータを取得します。
        /// </summary>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <returns>値を作成するクリエータ</returns>
        public ICreator GetCreator(XElement settingItem1Element)
        {
            // SubMenu and all four of its children must exist; a missing child throws once
            // GetPatternValueList reads its Items.
            var subMenu = settingItem1Element.Element("SubMenu");
            var baudrateElement = subMenu.Element("Baudrate");
            var dataBitElement = subMenu.Element("DataBit");
            var parityCheckElement = subMenu.Element("ParityCheck");
            var stopBitElement = subMenu.Element("StopBit");
            var baudrate = GetPatternValueList(baudrateElement);
            var dataBit = GetPatternValueList(dataBitElement);
            var parityCheck = GetPatternValueList(parityCheckElement);
            var stopBit = GetPatternValueList(stopBitElement);
            // The argument order baudrate, data bit, parity, stop bit matches the field order
            // ConvertToInitialValue reads from InitialValue.
            var creator = new RS232CParameterCreator(baudrate, dataBit, parityCheck, stopBit);
            return creator;
        }

        /// <summary>
        /// 初期値用文字列を<see cref="RS232CParameter"/>情報に変換します。
        /// </summary>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <returns><see cref="RS232CParameter"/>変換結果</returns>
        private RS232CParameter ConvertToInitialValue(XElement settingItem1Element)
        {
            var initialValue= settingItem1Element.Element("InitialValue").Value;
            var initialValues= initialValue.Split(',');
            // The cast always holds because GetCreator only ever returns an
            // RS232CParameterCreator; each call builds a fresh creator.
            var creator = (RS232CParameterCreator)GetCreator(settingItem1Element);
            // InitialValue "3,1,0,0" gives baudrate 3, dataBit 1, parityCheck 0 and stopBit 0, and
            // each is handed to Create as an integer.
            var baudrate = int.Parse(initialValues[0]);
            var dataBit = int.Parse(initialValues[1]);
            var parityCheck = int.Parse(initialValues[2]);
            var stopBit = int.Parse(initialValues[3]);
            // Fewer than four fields throws IndexOutOfRangeException before Create runs, and extra
            // fields are ignored.
            return creator.Create(baudrate, dataBit, parityCheck, stopBit);
        }

        /// <summary>
        /// <see cref="PatternValueList"/>を取得します。
        /// </summary>
        /// <param name="baudrateElement">ボーレート設定項目XElement</param>
        /// <returns><see cref="PatternValueList"/></returns>
        private static PatternValueList GetPatternValueList(XElement baudrateElement)
        {
            // Despite its parameter name, this helper is used for all four option lists, each read
            // from its own Items child.
            var snItems = PatternValueSettingItem2Converter.MakeItemList(baudrateElement.Element("Items"));
            return new PatternValueList(snItems);
        }
        /// <summary>
        /// <see cref="RS232CParameter"/>情報の設定値判定処理を作成します。
        /// </summary>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <returns><see cref="RS232CParameter"/>情報の設定値判定処理</returns>
        private static Predicate<object> MakePredicicate(XElement settingItem1Element)
        {
            Predicate<object> result = null;
            var validate = settingItem1Element.Element("Validate").Value;
            switch (validate)
            {
                // Only the exact text "Range" yields a validator; any other Validate value leaves
                // it null.
                case "Range":
                    var range = settingItem1Element.Element("Range");
                    var max = int.Parse(range.Element("Maxmum").Value);
                    var min = int.Parse(range.Element("Minimum").Value);
                    result = (s) =>
                    {
                        if (s is int value)
                        {
                            // Bounds are inclusive, so with Minimum 0 and Maxmum 7 the value 7
                            // passes and 8 fails.
                            if (max < value || value < min) return false;
                        }
                        else
                        {
                            // Non-int values, including null, fail.
                            return false;
                        }
                        return true;
                    };
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
