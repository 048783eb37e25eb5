/*
 * Turns XML product model data into a CommandLinkCreator for a named product. Build looks up the
 * product's element and walks its PRODUCT_SPECIFIC and COMMAND_TABLE children. Within each one it
 * finds the child whose Class is CommandLink and passes that child's Events element to
 * CommandLinkSettingItem2Converter to get the event table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class CommandLinkCreatorBulder
    {
        private Dictionary<string, XElement> ProductModelTable { get; set; }
        public CommandLinkCreatorBulder(Dictionary<string, XElement> productModelTable)
        {
            if (productModelTable == null) throw new ArgumentNullException();
            this.ProductModelTable = productModelTable;
        }
        public CommandLinkCreator Build(string productName)
        {
            // Each loop pass replaces res, so when several matching children exist the last one
            // wins; with none, Build returns null. An unknown product name throws
            // KeyNotFoundException.
            var targets = this.ProductModelTable[productName].Elements().Where(s => s.Name.ToString() == "PRODUCT_SPECIFIC" || s.Name.ToString() == "COMMAND_TABLE");
            CommandLinkCreator res = null;
            foreach (var target in targets)
            {
                res = new CommandLinkCreator(this.ConvertToMenuPatternValueTable(target));
            }
            return res;
        }

        private Dictionary<int, CommandLinkInfo> ConvertToMenuPatternValueTable(XElement menuXElement)
        {
            Dictionary<int, CommandLinkInfo> table = null;
            // Each child's Class element is read; the last CommandLink child found supplies the
            // table, and null is returned when there is none.
            foreach (var settingItem1 in menuXElement.Elements())
            {
                if (settingItem1.Element("Class").Value == "CommandLink")
                {
                    table = ConvertToInfoTable(settingItem1);
                }
            }
            return table;
        }

        private Dictionary<int, CommandLinkInfo> ConvertToInfoTable(XElement settingItem1Element)
        {
            if (settingItem1Element.Element("Class").Value != "CommandLink") throw new ArgumentException();

            return CommandLinkSettingItem2Converter.MakeInfoTable(settingItem1Element.Element("Events"));
        }
    }
}
