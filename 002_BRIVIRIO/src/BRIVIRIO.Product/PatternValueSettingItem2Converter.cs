/*
 * Reads an old-format setting item whose allowed choices are listed as Items entries, each with
 * Value, Type and Name, and turns them into PatternValue objects. Convert picks the entry whose
 * Value equals InitialValue as the node's initial value. CreateSettingItemInfo passes the whole
 * list along, and GetCreator wraps a freshly parsed copy in a PatternValueCreator that maps
 * integers back to entries. MakeItemList is public and static, so other converters reuse it to
 * parse their own Items blocks. When Validate is "Items Contain", a PatternValue is accepted only
 * if its Value appears among the items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BRIVIRIO.Utility;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// <see cref="PatternValue"/>をコンバートするコンバータクラスです。
    /// </summary>
    class PatternValueSettingItem2Converter : ISettingItem2Converter, IGettableCreator
    {
        /// <summary>
        /// コンバータを特定するキー情報を取得します。
        /// </summary>
        public string Key => "PatternValue";

        /// <summary>
        /// ノードを変換します。
        /// </summary>
        /// <param name="number">設定項目番号</param>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <param name="specific">プロダクト固有の設定情報</param>
        /// <returns>ストアに与える情報</returns>
        public StoreNode Convert(int number, XElement settingItem1Element,ProductModelSpecific specific = null)
        {
            // InitialValue must be a single integer here, not a comma-separated list.
            var initialValue = int.Parse(settingItem1Element.Element("InitialValue").Value);
            var patternValueList = MakeItemList(settingItem1Element.Element("Items"));
            // First throws InvalidOperationException when no entry matches, and with duplicate
            // Values the earliest entry wins; for Values 0, 1, 2 and InitialValue 1 the second
            // entry is chosen.
            var initialPatternValue = patternValueList.First((s) => s.Value == initialValue);
            // Holding the chosen entry as object lets the same instance fill both the current and
            // initial value slots of the node.
            object @object = initialPatternValue;
            var predicate = MakePredicicate(settingItem1Element);
            return new StoreNode(number.ToString(), @object, predicate, @object, null);
        }

        /// <summary>
        /// 設定項目情報を作成します。
        /// </summary>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <returns>設定項目情報</returns>
        public SettingItemInfo CreateSettingItemInfo(XElement settingItem1Element)
        {
            var type = TypeHelper.GetType(settingItem1Element.Element("Class").Value);
            var defaultValue = settingItem1Element.Element("InitialValue").Value;
            var count = settingItem1Element.Element("Count").Value;
            // The parsed choices go into the record, so this info carries an item list where the
            // single-value converters pass null.
            var itemList = MakeItemList(settingItem1Element.Element("Items"));
            var predicate = MakePredicicate(settingItem1Element);
            return new SettingItemInfo(type, defaultValue, count, itemList, predicate);
        }

        /// <summary>
        /// 値を作成するクリエータを取得します。
        /// </summary>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <returns>値を作成するクリエータ</returns>
        public ICreator GetCreator(XElement settingItem1Element)
        {
            // Items is parsed again on every call, so each creator gets its own list built from
            // the element at that moment.
            var patternValueList = GetPatternValueList(settingItem1Element);
            var patternValueCreator = new PatternValueCreator(patternValueList);
            return patternValueCreator;
        }

        /// <summary>
        /// <see cref="PatternValueList"/>を取得します。
        /// </summary>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <returns><see cref="PatternValueList"/></returns>
        private static PatternValueList GetPatternValueList(XElement settingItem1Element)
        {
            var patternValueList = MakeItemList(settingItem1Element.Element("Items"));
            return new PatternValueList(patternValueList);
        }

        /// <summary>
        /// 単一プロパティ型設定項目用の項目リストを作成します。
        /// </summary>
        /// <param name="itemsElement">項目リスト用XElement</param>
        /// <returns>項目リスト</returns>
        public static List<PatternValue> MakeItemList(XElement itemsElement)
        {
            var result = new List<PatternValue>();
            // Elements() visits every child of Items in document order whatever its name; an empty
            // Items gives an empty list.
            foreach (var item in itemsElement.Elements())
            {
                // Each child must have Value, Type and Name children, and Value must parse as an
                // integer, or reading it throws.
                var value = int.Parse(item.Element("Value").Value);
                var type = item.Element("Type").Value;
                var name = item.Element("Name").Value;
                result.Add(new PatternValue(value, type, name));
            }
            return result;
        }

        /// <summary>
        /// <see cref="PatternValue"/>情報の設定値判定処理を作成します。
        /// </summary>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <returns><see cref="PatternValue"/>情報の設定値判定処理</returns>
        private static Predicate<object> MakePredicicate(XElement settingItem1Element)
        {
            Predicate<object> predicate = null;
            var validate = settingItem1Element.Element("Validate").Value;
            switch (validate)
            {
                // The match is exact, including case and the single space, so "items contain"
                // yields no validator.
                case "Items Contain":
                    predicate = ValidateItemsContain(settingItem1Element);
                    break;
                default:
                    break;
            }
            return predicate;
        }

        /// <summary>
        /// <see cref="PatternValue"/>のリスト内包の確認の設定値判定処理を作成します。
        /// </summary>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <returns><see cref="PatternValue"/>のリスト内包を確認する設定値判定処理</returns>
        public static Predicate<object> ValidateItemsContain(XElement settingItem1Element)
        {
            // The allowed list is parsed once here and captured by the lambda, so later edits to
            // the element do not change what it accepts.
            var values = MakeItemList(settingItem1Element.Element("Items"));
            return (s) =>
            {
                if (s is PatternValue patternValue)
                {
                    // Only Value is compared, so a candidate with Value 1 passes whenever any item
                    // has Value 1, whatever its Type or Name.
                    return values.Any((v) => v.Value == patternValue.Value);
                }
                else
                {
                    // Null and any object that is not a PatternValue are rejected.
                    return false;
                }

            };
        }
    }
}
