/*
 * Builds the SettingItemInfoTree for one product from its XML element. Top-level elements other
 * than PRODUCT_SPECIFIC, COMMAND_TABLE and VERSIONS become menu nodes without info. Each child of
 * a menu element becomes a setting-item node whose SettingItemInfo comes from an
 * ISettingItem2Converter chosen by the type named in the item's Class child. Menu names are
 * written to the console as they are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BRIVIRIO.Utility;

namespace BRIVIRIO.Product
{
    internal class SettingItemInfoTreeBuilder
    {
        private Dictionary<string, XElement> ProductModelTable { get; set; }

        public SettingItemInfoTreeBuilder(Dictionary<string, XElement> productModelTable)
        {
            if (productModelTable == null)
            {
                throw new ArgumentNullException();
            }
            ProductModelTable = productModelTable;
        }

        public SettingItemInfoTree Build(string productName)
        {
            // An unknown product name throws KeyNotFoundException.
            var productElement = ProductModelTable[productName];
            SettingItemInfoNodeCollection collection = new SettingItemInfoNodeCollection();
            // The excluded names match CreatorTreeBuilder's filter, so both trees hold the same
            // menus and paths that ProductModelValueObjectCreator looks up in both.
            foreach (var menuElement in productElement.Elements().Where(s => s.Name.ToString() != "PRODUCT_SPECIFIC" && s.Name.ToString() != "COMMAND_TABLE" && s.Name.ToString() != "VERSIONS"))
            {
                var menu = ConvertToMenuNode(menuElement);
                // The collection has no owner, so menus are roots and item paths read "Menu,Item".
                collection.Add(menu);
            }
            return new SettingItemInfoTree(productName, collection);
        }

        private SettingItemInfoNode ConvertToMenuNode(XElement menuXElement)
        {
            SettingItemInfoNode menuInfo = new SettingItemInfoNode(menuXElement.Name.ToString());
            System.Console.WriteLine(menuXElement.Name.ToString());
            foreach (var element in menuXElement.Elements())
            {
                var settingItem1Info = ConvertToSettingItem1Node(element);
                menuInfo.Nodes.Add(settingItem1Info);
            }
            return menuInfo;
        }

        private SettingItemInfoNode ConvertToSettingItem1Node(XElement settingItem1Element)
        {
            // A setting-item element without a Class child throws NullReferenceException at this
            // Value read.
            var key = settingItem1Element.Element("Class").Value;
            // Key プロパティが Key と一致する文字列の ISettingItem2Converter のインスタンスを取得し処理を委譲します。
            ISettingItem2Converter converter = null;
            // All enum types share one converter, while other types are matched by comparing the
            // converter's Key property with the Class text.
            if (TypeHelper.GetType(key).IsEnum)
            {
                converter = new EnumSettingItem2Converter();
            }
            else
            {
                converter = TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<ISettingItem2Converter>("Key", key);
            }
            SettingItemInfo value = converter.CreateSettingItemInfo(settingItem1Element);
            return new SettingItemInfoNode(settingItem1Element.Name.ToString(), value);
        }
    }
}
