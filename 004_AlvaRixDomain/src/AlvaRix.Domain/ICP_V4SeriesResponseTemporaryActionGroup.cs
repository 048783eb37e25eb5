/*
 * Builds the "ICP-V4" group of temporary response actions for one product model unit; it currently
 * holds one action, for the initialization property. Each action gets two callbacks: one fetches
 * JSON for a URL and one turns a port id into an index. Both read values from the unit under keys
 * of the form "ProductID,path".
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AlvaRix.Utilities;
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    class ICP_V4SeriesResponseTemporaryActionGroup : IResponseTemporaryActionGroup
    {
        private ProductModelUnit ProductModelUnit { get; set; }
        public string Key => "ICP-V4";

        public ICP_V4SeriesResponseTemporaryActionGroup(ProductModelUnit productModelUnit)
        {
            ProductModelUnit = productModelUnit;
        }

        public ResponseTemporaryActionGroup Create()
        {
            var actions = new List<ResponseTemporaryAction>();
            AddResponseTemporaryAction(actions, "property/systemsettings/initialization.json", ResponseTemporaryPatternInitializer.Create());

            return new ResponseTemporaryActionGroup(actions, this.ProductModelUnit.ProductID);
        }

        void AddResponseTemporaryAction(List<ResponseTemporaryAction> list, string propertyName, ResponseTemporaryPattern pattern)
        {
            list.Add(
                ResponseTemporaryAction.CreateFromIResponseTemporaryPattern(
                    propertyName,
                    pattern,
                    GetPortIndex,
                    GetJson));
        }

        dynamic GetJson(string url)
        {
            var uniqueKey = string.Join(",", this.ProductModelUnit.ProductID, url);
            return ProductModelUnit.GetValue(uniqueKey);
        }

        /// <summary>
        /// Returns 0 when the port is empty or no entry matches. If several PortType entries match,
        /// the last one wins.
        /// </summary>
        int GetPortIndex(string url, string port)
        {
            var result = 0;
            if (string.IsNullOrEmpty(port))
            {
                return result;
            }

            // For example, "property/systemsettings/initialization.json" becomes
            // "property/systemsettings/port.json". Without a match, Value is empty, so the key
            // becomes just "port.json".
            var portRegEx = new Regex(@"property/[a-zA-Z0-9]+/");
            var portKey = portRegEx.Match(url).Value + "port.json";
            var uniqueKey = string.Join(",", this.ProductModelUnit.ProductID, portKey);
            dynamic portJsonObj = ProductModelUnit.GetValue(uniqueKey);
            var predicate = new Func<dynamic, bool>(item => item.id == port);
            foreach (var item in portJsonObj.PortType)
            {
                var index = DynamicHelper.ForIndex(item.Port, predicate);
                // A negative index means this PortType entry has no port with that id.
                if (0 <= index)
                {
                    result = (int)index;
                }
            }

            return result;
        }
    }
}
