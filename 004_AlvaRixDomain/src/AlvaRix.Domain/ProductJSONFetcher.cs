/*
 * Reads values from a ProductModelUnit under keys of the form "ProductID,url", built from the
 * unit's own ProductID. GetJson and GetDefaultJson each build that key and pass it to the unit.
 * GetPropertyNames filters the unit's stored paths by a regex and returns the part of each match
 * after the first comma.
 */
using BRIVIRIO.Product;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    public class ProductJSONFetcher : IProductJSONFetcher
    {
        private ProductModelUnit ProductModelUnit { get; set; }

        public string ProductID { get => ProductModelUnit.ProductID; }
        public string ProductModel { get => ProductModelUnit.ProductModel; }
        public string Version { get => ProductModelUnit.Version; }

        public ProductJSONFetcher(ProductModelUnit productModelUnit)
        {
            this.ProductModelUnit = productModelUnit;
        }

        public object GetJson(string url)
        {
            var getProperty = string.Join(",", new string[] { this.ProductModelUnit.ProductID, url });
            return this.ProductModelUnit.GetValue(getProperty);
        }

        public object GetDefaultJson(string url)
        {
            var getProperty = string.Join(",", new string[] { this.ProductModelUnit.ProductID, url });
            return this.ProductModelUnit.GetDefaultValue(getProperty);
        }

        public List<string> GetPropertyNames(string pattern)
        {
            List<string> list = this.ProductModelUnit.GetPathes();
            Regex regex = new Regex(pattern);
            // Split(',')[1] keeps only the second segment, so a matching path "P1,Res,X" yields
            // "Res"; a matching path with no comma throws IndexOutOfRangeException.
            return list.Where(s => regex.IsMatch(s)).Select(s => s.Split(',')[1]).ToList();
        }
    }
}
