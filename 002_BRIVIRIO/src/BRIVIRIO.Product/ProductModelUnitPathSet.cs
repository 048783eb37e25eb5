/*
 * Holds a product ID, a menu key and an item count, and expands them into ItemCount paths of the
 * form ID,menu,n, with n running from 1 to ItemCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    public class ProductModelUnitPathSet
    {
        public ProductModelUnitPathSet(string productID, object bottonMenu, int itemCount)
        {
            ProductID = productID;
            BottonMenu = bottonMenu;
            ItemCount = itemCount;
        }

        public List<string> GetneratePathes()
        {
            // Example: ID "3", menu 0 and count 2 give "3,0,1" and "3,0,2". A count of 0 gives an
            // empty list, and a negative count throws ArgumentOutOfRangeException.
            return Enumerable.Range(1, ItemCount).Select(s => ProductModelUnitPath.CreatePath(ProductID, BottonMenu, s)).ToList();
        }

        public string ProductID { get; private set; }

        public object BottonMenu { get; set; }

        public int ItemCount { get; private set; }

        public Func<object, string> Formatter { get; private set; }
    }
}
