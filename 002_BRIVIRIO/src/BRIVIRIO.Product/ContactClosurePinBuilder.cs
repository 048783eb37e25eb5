/*
 * The outer class has only an empty constructor, and the work sits in a nested private builder.
 * For a product name, that builder looks up the product's XML element and reads its
 * PRODUCT_SPECIFIC and COMMAND_TABLE children. It turns every child item whose Class is
 * "ValueObject" into a PatternValueList keyed "menu,item". The tables are merged and wrapped in a
 * ProductModelPatternValueCreator.
 */
using BRIVIRIO.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class ContactClosurePinBuilder
    {
        public ContactClosurePinBuilder()
        {
        }

        /// <summary>
        /// 指定製品型番の設定メニュー情報を提供する
        /// </summary>
        private class ProductModelPatternValueTableBuilder
        {
            private Dictionary<string, XElement> ProductModelTable { get; set; }

            public ProductModelPatternValueTableBuilder(Dictionary<string, XElement> productModelTable)
            {
                // Rejects a null table here, so Build can index the table without a null check. An
                // unknown product name still throws KeyNotFoundException in Build.
                if (productModelTable == null)
                {
                    throw new ArgumentNullException();
                }
                this.ProductModelTable = productModelTable;
            }

            /// <summary>
            /// 全製品共通テーブルと製品固有のテーブルをマージし、辞書型を返却する。
            /// </summary>
            /// <param name="productName"></param>
            /// <returns></returns>
            public ProductModelPatternValueCreator Build(string productName)
            {

                // 製品名のElementを取得し、PRODUCT_SPECIFICとCOMMAND_TABLEの子Elementを抽出
                var productModelNode = this.ProductModelTable[productName];
                var sotreNode = new StoreNodeCollection();
                // Only these two child names are read, in document order. Every other child of the
                // product element is ignored.
                var filterdElements = productModelNode.Elements()
                    .Where(s => s.Name.ToString() == "PRODUCT_SPECIFIC" || s.Name.ToString() == "COMMAND_TABLE");

                // Each pass rebuilds the merged dictionary with Concat and ToDictionary, which
                // throws ArgumentException if a key repeats. Keys carry the menu element name, so
                // a repeat needs two same-named menu elements that hold the same item.
                Dictionary<string, PatternValueList> mergedTable = new Dictionary<string, PatternValueList>();
                foreach (var element in filterdElements)
                {
                    // 設定値一覧のテーブルを作成する
                    var dictionaryToAdd = this.ConvertToMenuPatternValueTable(element);
                    // 2つのDictionaryをマージする
                    mergedTable = mergedTable.Concat(dictionaryToAdd).ToDictionary(s => s.Key, s => s.Value);
                }
                // The table is empty if neither menu element is present.
                return new ProductModelPatternValueCreator(mergedTable);
            }



            /// <summary>
            /// 設定リストの柱となるXElementを指定し、設定値一覧のテーブルを作成する。
            /// </summary>
            /// <param name="menuXElement"></param>
            /// <returns></returns>
            private Dictionary<string, PatternValueList> ConvertToMenuPatternValueTable(XElement menuXElement)
            {
                // メニュー名
                var menuName = menuXElement.Name.ToString();
                // Keys take the form "menu,item". For example, a child named Timeout under
                // COMMAND_TABLE becomes "COMMAND_TABLE,Timeout".
                var patternValueListTable = new Dictionary<string, PatternValueList>();
                // Each child is a setting item and must have a Class child, or reading Value
                // throws NullReferenceException. Items whose Class is not "ValueObject" are
                // skipped.
                foreach (var settingItem1Element in menuXElement.Elements())
                {
                    var settingItem1Name = settingItem1Element.Name.ToString();
                    // PatternValueのListを作る
                    if (settingItem1Element.Element("Class").Value == "ValueObject")
                    {
                        var pvList = new PatternValueList(this.ConvertToPatternValueList(settingItem1Element));
                        // XElementの名前を文字列にしてKeyを作る
                        var key = string.Join(",", menuName, settingItem1Name);
                        // Add throws ArgumentException if two items in the same menu element share
                        // a name.
                        patternValueListTable.Add(key, pvList);
                    }
                }
                return patternValueListTable;
            }

            /// <summary>
            /// XElementからPatternValue群を作る
            /// </summary>
            /// <param name="settingItem1Element"></param>
            /// <returns></returns>
            private List<PatternValue> ConvertToPatternValueList(XElement settingItem1Element)
            {
                // バリューオブジェクトじゃなかったら例外で知らせる
                if (settingItem1Element.Element("Class").Value != "ValueObject")
                {
                    // On the Build path this never fires, because ConvertToMenuPatternValueTable
                    // has already filtered on Class.
                    throw new ArgumentException();
                }
                // Passes the Items child to PatternValueSettingItem2Converter.MakeItemList to
                // build the values.
                return PatternValueSettingItem2Converter.MakeItemList(settingItem1Element.Element("Items"));
            }
        }
    }
}
