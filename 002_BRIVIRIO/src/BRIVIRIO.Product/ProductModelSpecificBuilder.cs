/*
 * Builds the ProductModelSpecific tree for one product from the children of its PRODUCT_SPECIFIC
 * element. ConvertToSpecificNode turns each element recursively into a ReadOnlyNode that takes the
 * element name as ID and the element text as value, so paths follow the XML nesting. Every path of
 * the finished tree is written to the console before the tree is returned.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class ProductModelSpecificBuilder
    {
        private Dictionary<string, XElement> ProductModelTable { get; set; }

        public ProductModelSpecificBuilder(Dictionary<string, XElement> productModelTable)
        {
            this.ProductModelTable = productModelTable;
        }

        public ProductModelSpecific Build(string productName)
        {
            // An unknown product name throws KeyNotFoundException; a missing PRODUCT_SPECIFIC
            // element gives a NullReferenceException on the next line.
            var productElement = ProductModelTable[productName];
            ReadOnlyNodeCollection collection = new ReadOnlyNodeCollection();
            foreach (var specificElement in productElement.Element("PRODUCT_SPECIFIC").Elements())
            {
                var specifc = ConvertToSpecificNode(specificElement);
                collection.Add(specifc);
            }
            var productInfo = new ProductModelSpecific(productName, collection);
            foreach (var path in productInfo.GetPathes())
            {
                System.Console.WriteLine(path);
            }

            return productInfo;
        }

        private ReadOnlyNode ConvertToSpecificNode(XElement specificElement)
        {
            // XElement.Value joins all descendant text, so a parent node's value also contains its
            // children's text.
            ReadOnlyNode specificInfo = new ReadOnlyNode(specificElement.Name.ToString(), specificElement.Value);
            foreach (var child in specificElement.Elements())
            {
                var childNode = ConvertToSpecificNode(child);
                specificInfo.Nodes.Add(childNode);
            }

            return specificInfo;
        }
    }
}
