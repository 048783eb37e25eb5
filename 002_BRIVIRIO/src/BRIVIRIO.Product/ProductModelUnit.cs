using System.Collections.Generic;
using System.Linq;
using BRIVIRIOFlux;
using Newtonsoft.Json.Linq;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// The settings of one device: a store of values by path ("ProductID,property/group/name.json"),
    /// changed by what is dispatched to those paths.
    /// </summary>
    public class ProductModelUnit
    {
        public string ProductID { get; private set; }

        public string ProductModel { get; private set; }

        public string Version { get; private set; }

        private Dictionary<string, StoreNode> Nodes { get; set; } = new Dictionary<string, StoreNode>();

        public ProductModelUnit(string productID, string productModel, StoreNodeCollection nodes, string version)
        {
            ProductID = productID;
            ProductModel = productModel;
            Version = version;
            AddNodes(productID, nodes);
        }

        /// <summary>
        /// Each path is the parent's path joined with the node's ID. Dictionary.Add throws
        /// ArgumentException if two nodes produce the same path.
        /// </summary>
        private void AddNodes(string parentPath, IEnumerable<StoreNode> nodes)
        {
            foreach (var node in nodes)
            {
                var path = ProductModelUnitPath.CreatePath(parentPath, node.ID);
                Nodes.Add(path, node);
                AddNodes(path, node.Nodes);
            }
        }

        /// <summary>
        /// The unit's own path (its ProductID) and the paths of all its items.
        /// </summary>
        public List<string> GetPathes()
        {
            // ProductID comes first, then item paths in dictionary order. ProductID itself is not
            // a key of Nodes, so GetValue on it throws.
            return new[] { ProductID }.Concat(Nodes.Keys).ToList();
        }

        /// <exception cref="KeyNotFoundException">The unit has no such path.</exception>
        public object GetValue(string path)
        {
            return Nodes[path].Value;
        }

        /// <exception cref="KeyNotFoundException">The unit has no such path.</exception>
        public object GetDefaultValue(string path)
        {
            return Nodes[path].DefaultValue;
        }

        public bool ValidateExsistPath(string path)
        {
            return Nodes.ContainsKey(path);
        }

        /// <summary>
        /// From now on, what the dispatcher dispatches to one of this unit's paths changes its value.
        /// </summary>
        public void Subscribe(Dispatcher dispatcher)
        {
            // Data for a path this unit lacks is ignored. Each call registers another handler, so
            // subscribing twice applies every value twice.
            dispatcher.Register(data =>
            {
                if (Nodes.TryGetValue(data.Path, out var node))
                {
                    node.SetValue(data.Value);
                }
            });
        }

        /// <summary>
        /// Takes a copy of the values of the source unit's properties that this unit also has.
        /// </summary>
        public void Copy(ProductModelUnit source, string[] avoidProperties = null)
        {
            foreach (var sourcePath in source.Nodes.Keys)
            {
                // The source path is rewritten under this unit's ProductID, and paths this unit
                // does not have are skipped.
                var path = ProductModelUnitPath.CreateAnothrProductPath(sourcePath, ProductID);
                if (!Nodes.ContainsKey(path)) continue;
                // The names are compared without the "ProductID," prefix. For example, ProductID
                // "U2" and path "U2,video/size.json" give "video/size.json".
                if (avoidProperties != null && avoidProperties.Contains(path.Substring(ProductID.Length + 1))) continue;

                var value = source.GetValue(sourcePath);
                // A JToken is deep-cloned so the two units never share one mutable JSON object.
                // Other values are passed on as they are.
                Nodes[path].SetValue(value is JToken json ? json.DeepClone() : value);
            }
        }
    }
}
