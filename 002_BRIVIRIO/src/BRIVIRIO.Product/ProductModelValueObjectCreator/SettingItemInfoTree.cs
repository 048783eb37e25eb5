/*
 * Top-level collection of SettingItemInfo nodes for one product model; lookups and path listings
 * are delegated to the collection, and the model name is not part of any path.
 */
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class SettingItemInfoTree
    {
        public SettingItemInfoTree(string productModel, SettingItemInfoNodeCollection nodes)
        {
            ProductModel = productModel;
            Nodes = nodes;
        }

        public string ProductModel { get; private set; }

        public SettingItemInfoNodeCollection Nodes { get; private set; }

        public object GetValue(string fullPath)
        {
            // Throws KeyNotFoundException for an unknown path and returns null for a node built
            // without info, such as a menu.
            return this.Nodes.GetValue(fullPath);
        }

        public List<string> GetPathes()
        {
            List<string> pathes = new List<string>();
            if (Nodes != null)
            {
                foreach (var node in Nodes)
                {
                    pathes.AddRange(node.GetPathes());
                }
            }
            return pathes;
        }
    }
}
