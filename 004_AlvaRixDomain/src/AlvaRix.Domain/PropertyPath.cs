/*
 * Builds the lookup path for a product property by joining the product ID and the property name
 * with a comma. For example, "P1" and "Name" give "P1,Name".
 */
using BRIVIRIO.Product;
using System;
using System.Linq;

namespace AlvaRix.Domain
{
    public static class PropertyPath
    {
        public static string CreatePath(ProductModelUnit productModelUnit, string propertyName)
        {
            var productID = productModelUnit.ProductID;
            return CreatePath(productID, propertyName);
        }

        public static string CreatePath(string productID, string propertyName)
        {
            return String.Join(",", productID, propertyName);
        }
    }
}
