/*
 * Builds the response-action group for the MSD-V key from one product model unit. Create registers
 * a single action for the system-settings initialization property. That action gets GetPortIndex
 * and GetJson as callbacks, so later lookups go through the same ProductModelUnit and its
 * ProductID.
 */
using AlvaRix.Utilities;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    class MSD_VSeriesResponseTemporaryActionGroup : IResponseTemporaryActionGroup
    {
        BRIVIRIO.Product.ProductModelUnit ProductModelUnit
        {
            get;
            set;
        }
        public string Key { get => "MSD-V"; }

        public MSD_VSeriesResponseTemporaryActionGroup(BRIVIRIO.Product.ProductModelUnit productModelUnit)
        {
            ProductModelUnit = productModelUnit;
        }

        /// <summary>
        /// 代理処理を作成する
        /// </summary>
        public ResponseTemporaryActionGroup Create()
        {
            var list = new List<ResponseTemporaryAction>();

            AddBRIVIRIOPropertyCopyAction(list, "property/systemsettings/initialization.json", ResponseTemporaryPatternInitializer.Create());
            return new ResponseTemporaryActionGroup(list, ProductModelUnit.ProductID);
        }
        private void AddBRIVIRIOPropertyCopyAction(List<ResponseTemporaryAction> list, string propertyName, ResponseTemporaryPattern pattern)
        {
            list.Add(ResponseTemporaryAction.CreateFromIResponseTemporaryPattern(propertyName, pattern, GetPortIndex, GetJson));
        }

        private object GetJson(string url)
        {
            // The lookup key is the product ID and the property path joined by a comma, e.g. P1
            // and property/a/b.json give "P1,property/a/b.json".
            string constructedUrl = string.Join(",", new string[] { ProductModelUnit.ProductID, url });
            return ProductModelUnit.GetValue(constructedUrl);
        }
        private int GetPortIndex(string url, string port)
        {
            int result = 0;

            // An empty or null port name yields index 0 with no lookup.
            if (string.IsNullOrEmpty(port)) { return result; }

            // Takes the first "property/<segment>/" prefix and swaps the file for port.json, e.g.
            // property/systemsettings/initialization.json becomes
            // property/systemsettings/port.json; with no match the path is just port.json.
            var regex = new Regex("property/[a-zA-Z0-9]+/");
            string constructedUrl = regex.Match(url).Value + "port.json";
            string constructedUrl2 = string.Join(",", new string[] { ProductModelUnit.ProductID, constructedUrl });

            dynamic artifact = ProductModelUnit.GetValue(constructedUrl2);

            Func<dynamic, bool> function = (item) =>
            {
                return item.id == port; // 一番最初にとったポートの名前とあるポートが一致しているときtrue
            };

            // Each PortType entry is searched for a port whose id equals the name; a non-negative
            // result overwrites the earlier one, so the last matching entry decides and 0 stays
            // when none match.
            foreach (var item in artifact.PortType)
            {
                dynamic md = DynamicHelper.ForIndex(item.Port, function);

                // アイテムがあるなら
                if (0 <= md)
                {
                    result = md;
                }

            }

            return result;
        }
    }
}
