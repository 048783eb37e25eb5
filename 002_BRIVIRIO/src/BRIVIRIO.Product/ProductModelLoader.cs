/*
 * Parses one XML stream and returns its root element keyed by the root's name, which later serves
 * as the product name for table lookups.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class ProductModelLoader
    {
        public KeyValuePair<string, XElement> Load(Stream stream)
        {
            XDocument xdoc = XDocument.Load(stream);
            return new KeyValuePair<string, XElement>(xdoc.Root.Name.ToString(), xdoc.Root);
        }
    }
}
