/*
 * Builds, on construction, a table of product model XML trees from the executing assembly's
 * embedded resources. Resource names get backslashes turned into dots and are kept only if they
 * contain ".ProductModel.". Each one is opened as a stream and parsed by ProductModelLoader into a
 * root-name and root-element pair for the table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class ProductModelInitializer
    {
        public Dictionary<string, XElement> ProductModelTable { get; private set; }

        public ProductModelInitializer()
        {
            InitProductModelTable();
        }

        private void InitProductModelTable()
        {
            var assembly = Assembly.GetExecutingAssembly();

            var resourceNames = new List<string>(assembly.GetManifestResourceNames());

            var streams = resourceNames
                .Select(s => s.Replace(@"\", "."))
                .Where(s => s.Contains(".ProductModel."))
                .Select(s => assembly.GetManifestResourceStream(s))
                .ToList();

            var loader = new ProductModelLoader();
            ProductModelTable = new Dictionary<string, XElement>();

            foreach (var stream in streams)
            {
                var pair = loader.Load(stream);
                // Dictionary.Add throws on a duplicate key, so two resources whose XML roots share
                // a name make construction fail.
                ProductModelTable.Add(pair.Key, pair.Value);
            }
        }   
    }
}
