/*
 * Builds the copy-action group for one product model by scanning its stored paths for
 * control-command cmd_, reply_ and link_ JSON files and turning each match into a
 * BRIVIRIOPropertyCopyAction. Every action gets the same two lookups, GetJson and GetPortIndex,
 * which read values from ProductModelUnit using ids of the form "productID,path". Port indexes
 * come from a port.json stored in the same property folder as the command file.
 * DivideMemoryUpdateValidater compares the stored divide_memory current value with an incoming
 * one.
 */
using BRIVIRIO.Product;
using AlvaRix.Utilities;
using BRIVIRIOFlux;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    internal class MSD_VSeriesJSONCopyActionGroup : IJSONCopyActionGroup
    {
        private ProductModelUnit ProductModelUnit { get; set; }
        private Dispatcher Dispatcher { get; set; }
        public string Key => "MSD-V4";

        public MSD_VSeriesJSONCopyActionGroup(ProductModelUnit productModelUnit, Dispatcher dispatcher)
        {
            ProductModelUnit = productModelUnit;
            Dispatcher = dispatcher;
        }

        public BRIVIRIOPropertyCopyActionGroup Create()
        {
            // Actions are added in a fixed order: edit commands, then replies, then links; within
            // each kind the order is whatever GetPathes returns.
            var actions = new List<BRIVIRIOPropertyCopyAction>();
            foreach (var item in GetCommandEditPropertyName())
            {
                AddBRIVIRIOPropertyCopyAction(actions, item, IDKJSONCopyPatternCommandEdit.Create(ProductModelUnit.ProductID, "property/controlcommand/cmd_"));
            }
            foreach (var item in GetReplyCommandPropertyName())
            {
                AddBRIVIRIOPropertyCopyAction(actions, item, IDKJSONCopyPatternCommandEdit.Create(ProductModelUnit.ProductID, "property/controlcommand/reply_"));
            }
            foreach (var item in GetCommandLinkPropertyName())
            {
                AddBRIVIRIOPropertyCopyAction(actions, item, IDKJSONCopyPatternCommandLink.Create(ProductModelUnit.ProductID, "property/controlcommand/link_"));
            }
            return new BRIVIRIOPropertyCopyActionGroup(actions, ProductModelUnit.ProductID, Dispatcher);
        }

        private void AddBRIVIRIOPropertyCopyAction(List<BRIVIRIOPropertyCopyAction> list, string propertyName, IDKJSONCopyPattern pattern)
        {
            list.Add(
                BRIVIRIOPropertyCopyAction.CreateFromIDKJSONCopyPattern(
                    propertyName,
                    pattern,
                    GetPortIndex,
                    GetJson
                ));
        }

        private object GetJson(string url)
        {
            // Stored values are keyed by product ID and path joined with a comma; ID "P1" and url
            // "property/x.json" give "P1,property/x.json".
            var id = String.Join(",", new string[]
            {
                ProductModelUnit.ProductID, url
            });
            return ProductModelUnit.GetValue(id);
        }

        private int GetPortIndex(string url, string port)
        {
            // A null or empty port yields 0 without reading port.json; 0 is also the result when
            // no port matches.
            var index = 0;
            if (string.IsNullOrEmpty(port))
            {
                return index;
            }
            // Keeps only the leading "property/<folder>/" part, so
            // "property/controlcommand/cmd_3.json" becomes "property/controlcommand/port.json"; a
            // url without that part gives an empty match and just "port.json".
            var regex = new Regex("property/[a-zA-Z0-9]+/");
            var portJSONPath = regex.Match(url).Value + "port.json";
            var id = String.Join(",", new string[]
            {
                ProductModelUnit.ProductID, portJSONPath
            });
            dynamic portJSON = ProductModelUnit.GetValue(id);
            Func<dynamic, bool> predicate = item => item.id == port;
            // Each PortType is searched for a Port whose id equals the port; negative results are
            // ignored and a later match overwrites an earlier one. The index is the position
            // within that PortType's own list, not across all types.
            foreach (var portType in portJSON.PortType)
            {
                var found = DynamicHelper.ForIndex(portType.Port, predicate);
                if (0 <= found)
                {
                    index = found;
                }
            }

            return index;
        }

        private List<string> GetCommandEditPropertyName()
        {
            var names = ProductModelUnit.GetPathes();
            var pattern = new Regex("property/controlcommand/cmd_[0-9]+.json");
            // GetPathes entries look like "productID,path"; the text after the first comma is kept
            // as the property name. The regex is unanchored, so it can match anywhere in the
            // entry.
            return names.Where(s => pattern.IsMatch(s)).Select(s => s.Split(',')[1]).ToList();
        }

        private List<string> GetReplyCommandPropertyName()
        {
            var names = ProductModelUnit.GetPathes();
            var pattern = new Regex("property/controlcommand/reply_[0-9]+.json");
            return names.Where(s => pattern.IsMatch(s)).Select(s => s.Split(',')[1]).ToList();
        }

        private List<string> GetCommandLinkPropertyName()
        {
            var names = ProductModelUnit.GetPathes();
            var pattern = new Regex("property/controlcommand/link_[0-9a-z_]+.json");
            return names.Where(s => pattern.IsMatch(s)).Select(s => s.Split(',')[1]).ToList();
        }
    }

    public static class DivideMemoryUpdateValidater
    {
        private static string ProprtyName { get; set; } = "property/bitmap/divide_memory.json";
        public static bool Validate(ProductModelUnit productModelUnit, BRIVIRIOPropertyAPIData propertyAPIData)
        {
            var id = string.Join(",", new string[]
            {
                productModelUnit.ProductID, ProprtyName
            });
            dynamic json = productModelUnit.GetValue(id);
            // Returns true only when the stored Param.Current, as a string, differs from the first
            // element of the incoming CurrentValue.
            return (string)json.Param.Current.ToString() != propertyAPIData.CurrentValue[0];
        }
    }
}
