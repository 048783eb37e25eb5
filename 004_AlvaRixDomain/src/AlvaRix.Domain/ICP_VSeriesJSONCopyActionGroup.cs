/*
 * Builds a group of property copy actions for one product's control commands. Create lists the
 * product's stored paths, picks the command, reply and link JSON files by pattern, and pairs each
 * file with a copy pattern. Each action is given two callbacks: one reads JSON and one resolves a
 * port index, both through the same ProductModelUnit. The finished group gets the product ID and
 * the Dispatcher.
 */
using BRIVIRIO.Product;
using AlvaRix.Utilities;
using BRIVIRIOFlux;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{   
    internal class ICP_VSeriesJSONCopyActionGroup: IJSONCopyActionGroup
    {
        ProductModelUnit ProductModelUnit { get; set; }
        /// <summary>
        /// ActionCreator.Create のアクション送信のために受け取る。
        /// </summary>
        BRIVIRIOFlux.Dispatcher Dispatcher { get; set; }
        public string Key => "ICP-V4";
        public ICP_VSeriesJSONCopyActionGroup(
            ProductModelUnit productModelUnit,
            BRIVIRIOFlux.Dispatcher dispatcher)
        {
            ProductModelUnit = productModelUnit;
            Dispatcher = dispatcher;
        }
        /// <summary>
        /// Actions are added in a fixed order: every cmd_ file first, then reply_, then link_. The
        /// order within each kind follows GetPathes.
        /// </summary>
        public BRIVIRIOPropertyCopyActionGroup Create()
        {
            var list = new List<BRIVIRIOPropertyCopyAction>();
            foreach(var name in GetCommandEditPropertyName())
            {
                AddBRIVIRIOPropertyCopyAction(list, name, IDKJSONCopyPatternCommandEdit.Create(ProductModelUnit.ProductID, "property/controlcommand/cmd_"));
            }
            foreach(var name in GetReplyCommandPropertyName())
            {
                AddBRIVIRIOPropertyCopyAction(list, name, IDKJSONCopyPatternCommandEdit.Create(ProductModelUnit.ProductID, "property/controlcommand/reply_"));
            }            
            foreach(var name in GetCommandLinkPropertyName())
            {
                AddBRIVIRIOPropertyCopyAction(list, name, IDKJSONCopyPatternCommandLink.Create(ProductModelUnit.ProductID, "property/controlcommand/link_"));
            } 

            return new BRIVIRIOPropertyCopyActionGroup(list, ProductModelUnit.ProductID, Dispatcher);
        }

        private void AddBRIVIRIOPropertyCopyAction(
            List<BRIVIRIOPropertyCopyAction> list, 
            string propertyName, 
            IDKJSONCopyPattern pattern)
        {
            // The lambdas capture this instance, so the action reads from the same
            // ProductModelUnit each time it calls them.
            list.Add(BRIVIRIOPropertyCopyAction.CreateFromIDKJSONCopyPattern(
                propertyName, 
                pattern,
                (url, port) => GetPortIndex(url, port),
                url => GetJson(url)
                ));
        }

        private object GetJson(string url)
        {
            // URL の名前の頭に、productIDと管理Productを特定する “,” が付くのでつける。
            var kvpUrl = string.Join(",", new[]{ProductModelUnit.ProductID, url});
            // JSON 取得して入れる。
            return ProductModelUnit.GetValue(kvpUrl);
        }
        /// <summary>
        /// Returns the position of the port whose id equals the given port, or 0 when port is null
        /// or empty or no id matches.
        /// </summary>
        private int GetPortIndex(string url, string port)
        {
            var index = 0;
            if (string.IsNullOrEmpty(port)) return index;

            // パスの頭の名前を取得。
            var firstPath = new Regex(@"property/[a-zA-Z0-9]+/");
            // For example, the url "property/controlcommand/cmd_1.json" gives
            // "property/controlcommand/port.json". When nothing matches, the result is just
            // "port.json".
            var portPath = $"{firstPath.Match(url).Value}port.json";

            // Port オブジェクトを取得。
            // URL の名前の頭に、productIDと管理Productを特定する “,” が付くのでつける。
            var portKvpUrl = string.Join(",", new[]{ProductModelUnit.ProductID, portPath});
            // JSON 取得して入れる。
            dynamic portObjects = ProductModelUnit.GetValue(portKvpUrl);
            Func<dynamic, bool> predicate = item => item.id == port;
            // Every PortType is searched without stopping early, so a match in a later PortType
            // replaces an earlier one.
            foreach (var portType in portObjects.PortType)
            {
                var portIndex = DynamicHelper.ForIndex(portType.Port, predicate);
                if (0 <= portIndex)
                {
                    index = (int)portIndex;
                }
            }

            return index;
        }

        private List<string> GetCommandEditPropertyName()
        {
            var pathes = ProductModelUnit.GetPathes();
            var pattern = new Regex(@"property/controlcommand/cmd_[0-9]+.json");
            // Paths are stored as "productID,path". Split(',')[1] keeps only the second segment,
            // which becomes the property name.
            return pathes
            .Where(s => pattern.IsMatch(s))
            .Select(s => s.Split(',')[1])
            .ToList();
        }
        private List<string> GetReplyCommandPropertyName()
        {
            var pathes = ProductModelUnit.GetPathes();
            var pattern = new Regex(@"property/controlcommand/reply_[0-9]+.json");
            return pathes
            .Where(s => pattern.IsMatch(s))
            .Select(s => s.Split(',')[1])
            .ToList();
        }
        private List<string> GetCommandLinkPropertyName()
        {
            var pathes = ProductModelUnit.GetPathes();
            // Unlike the cmd_ and reply_ patterns, link names may also contain lowercase letters
            // and underscores after the prefix.
            var pattern = new Regex(@"property/controlcommand/link_[0-9a-z_]+.json");
            return pathes
            .Where(s => pattern.IsMatch(s))
            .Select(s => s.Split(',')[1])
            .ToList();
        }
    }
}
