/*
 * Builds the restoration entries for products whose RestorationGroup key is "ICP-V4". Create fills
 * a list through AddPinPWindowDisplayRestoration, which reads the port settings of the unit passed
 * to the constructor, and returns the list wrapped read-only.
 */
using System.Collections.ObjectModel;

using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    internal class ICP_VSeriesRestorationGroupFactory : IJSONRestorationGroupFactory
    {
        private ProductModelUnit ProductModelUnit { get; set; }
        /// <summary>
        /// Compared with the key looked up for a product model, so this factory is chosen when that
        /// key is "ICP-V4".
        /// </summary>
        public string Key => "ICP-V4";
        public ICP_VSeriesRestorationGroupFactory(ProductModelUnit productModelUnit)
        {
            ProductModelUnit = productModelUnit;
        }
        public IReadOnlyList<KeyValuePair<string, BRIVIRIOPropertyAPIData>> Create()
        {
            List<KeyValuePair<string, BRIVIRIOPropertyAPIData>> list = new List<KeyValuePair<string, BRIVIRIOPropertyAPIData>>();
            AddPinPWindowDisplayRestoration(list);
            return new ReadOnlyCollection<KeyValuePair<string, BRIVIRIOPropertyAPIData>>(list);
        }
        private void AddPinPWindowDisplayRestoration(List<KeyValuePair<string, BRIVIRIOPropertyAPIData>> list)
        {
            dynamic json = ProductModelUnit.GetValueFromProprtyName("property/outputsettings/port.json");

            // Only the ports under the first port type are counted, and the cast assumes the
            // dynamic Count holds a number.
            int count = (int)json.PortType[0].Port.Count;

            string parentGroup = "property/outputimage/pinp_window_display.json";
            KeyValuePair<string, BRIVIRIOPropertyAPIData> pair1 = new KeyValuePair<string, BRIVIRIOPropertyAPIData>(parentGroup, new BRIVIRIOPropertyAPIData("PINP_WINDOW_DISPLAY_ON", "1", "out1"));
            list.Add(pair1);
            // The out1 entry is always added, and out2 is added only at four or more ports: a
            // count of 2 gives one entry and a count of 4 gives two.
            if (4 <= count)
            {
                KeyValuePair<string, BRIVIRIOPropertyAPIData> pair2 = new KeyValuePair<string, BRIVIRIOPropertyAPIData>(parentGroup, new BRIVIRIOPropertyAPIData("PINP_WINDOW_DISPLAY_ON", "1", "out2"));
                list.Add(pair2);
            }
        }
    }
}
