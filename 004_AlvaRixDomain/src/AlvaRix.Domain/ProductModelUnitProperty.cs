/*
 * Exposes the settings of a product model unit as a flat list of path and value pairs, read either
 * as current values or as defaults.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    public class ProductModelUnitProperty
    {
        public string PropertyID { get; private set; }
        public object Value { get; private set; }

        public ProductModelUnitProperty(string propertyID, object value)
        {
            PropertyID = propertyID;
            Value = value;
        }

        /// <summary>
        /// Reads every path the unit reports except the one equal to its ProductID, pairing each
        /// path with its current value in the order GetPathes returns them.
        /// </summary>
        public static List<ProductModelUnitProperty> GetList(ProductModelUnit deviceSetting)
        {
            return deviceSetting
                .GetPathes()
                .Where(s => s != deviceSetting.ProductID)
                .Select(s => new ProductModelUnitProperty(s, deviceSetting.GetValue(s))).ToList();
        }

        /// <summary>
        /// Skips the ProductID path in the same way as GetList, but pairs each path with its
        /// default value instead.
        /// </summary>
        public static List<ProductModelUnitProperty> GetDefaultList(ProductModelUnit deviceSetting)
        {
            return deviceSetting
                .GetPathes()
                .Where(s => s != deviceSetting.ProductID)
                .Select(s => new ProductModelUnitProperty(s, deviceSetting.GetDefaultValue(s))).ToList();
        }
    }
}
