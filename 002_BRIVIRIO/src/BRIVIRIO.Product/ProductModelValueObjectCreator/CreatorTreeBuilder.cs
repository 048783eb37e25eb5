/*
 * Builds a ReadOnlyTree for one product whose setting-item nodes hold ICreator objects. Every
 * top-level element except PRODUCT_SPECIFIC, COMMAND_TABLE and VERSIONS becomes a menu node, and
 * each of its children becomes a setting-item node whose value comes from GetCreator. The
 * converter is picked by the type named in the item's Class child. An enum type uses
 * EnumSettingItem2Converter; for any other type, TypeHelper supplies an ISettingItem2Converter
 * whose Key property equals that name.
 */
using System.Collections.Generic;
using System.Linq;
using BRIVIRIO.Utility;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    public class CreatorTreeBuilder
    {
        private Dictionary<string, XElement> ProductModelTable { get; set; }

        public CreatorTreeBuilder(Dictionary<string, XElement> productModelTable)
        {
            ProductModelTable = productModelTable;
        }

        public ReadOnlyTree Build(string productName)
        {
            var productElement = ProductModelTable[productName];
            ReadOnlyNodeCollection collection = new ReadOnlyNodeCollection();
            // Menus go into an owner-less collection, so they are roots and item paths read
            // "Menu,Item" without the product name.
            foreach (var menuElement in productElement.Elements().Where(s => s.Name.ToString() != "PRODUCT_SPECIFIC" && s.Name.ToString() != "COMMAND_TABLE" && s.Name.ToString() != "VERSIONS"))
            {
                var menu = ConvertToMenuNode(productName, menuElement);
                collection.Add(menu);
            }
            return new ReadOnlyTree(productName, collection);
        }

        private ReadOnlyNode ConvertToMenuNode(string productName, XElement menuXElement)
        {
            ReadOnlyNode menuInfo = new ReadOnlyNode(menuXElement.Name.ToString());
            foreach (var element in menuXElement.Elements())
            {
                var settingItem1Info = ConvertToSettingItem1Node(productName, element);
                menuInfo.Nodes.Add(settingItem1Info);
            }
            return menuInfo;
        }

        private ReadOnlyNode ConvertToSettingItem1Node(string productName, XElement settingItem1Element)
        {
            System.Console.WriteLine(settingItem1Element.Name.ToString());
            var key = settingItem1Element.Element("Class").Value;
            if (TypeHelper.GetType(key).IsEnum)
            {
                new EnumSettingItem2Converter();
            }
            else
            {
                TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<ISettingItem2Converter>("Key", key);
            }


            
            var value = GetCreator(productName, settingItem1Element);
            // A null creator still produces a node, and ReadOnlyTree.ContainsKey then reports
            // false for its path.
            return new ReadOnlyNode(settingItem1Element.Name.ToString(), value);
        }

        private ICreator GetCreator(string productName, XElement settingItem1Element)
        {
            // A setting-item element without a Class child throws NullReferenceException here.
            var key = settingItem1Element.Element("Class").Value;
            ISettingItem2Converter converter = null;
            if (TypeHelper.GetType(key).IsEnum)
            {
                converter = new EnumSettingItem2Converter();
            }
            else
            {
                converter = TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<ISettingItem2Converter>("Key", key);
            }


            // Only converters that also implement IGettableCreator supply a creator; any other
            // converter leaves the node's value null.
            if (converter is IGettableCreator)
            {
                return (converter as IGettableCreator).GetCreator(settingItem1Element);
            }
            else
            {
                return null;
            }
        }

        
    }
}
