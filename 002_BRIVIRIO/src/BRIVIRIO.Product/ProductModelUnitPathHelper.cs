/*
 * Returns the first comma-separated field of a path as its product ID; text without a comma is
 * returned whole.
 */
using System.Linq;

namespace BRIVIRIO.Product
{
    public static class ProductModelUnitPathHelper
    {
        public static string ProductModelUnitPathToProductID(this string productModelUnitPath)
        {
            return productModelUnitPath.Split(',').First();
        }
    }
}
