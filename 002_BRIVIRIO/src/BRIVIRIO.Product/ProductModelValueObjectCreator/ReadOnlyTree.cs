/*
 * Named root collection answering lookups by full path; the tree's name is not part of any path.
 */
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class ReadOnlyTree
    {
        public ReadOnlyTree(string name, ReadOnlyNodeCollection nodes)
        {
            Name = name;
            Nodes = nodes;
        }

        public string Name { get; private set; }

        public ReadOnlyNodeCollection Nodes { get; private set; }

        public object GetValue(string fullPath)
        {
            return Nodes.GetValue(fullPath);
        }

        public bool ContainsKey(string fullPath)
        {
            // True only when a node exists and holds a non-null value, so a menu node or an item
            // with a null value counts as absent.
            return Nodes.FindNode(fullPath)?.GetValue() != null;
        }

        /// <summary>
        /// Lists every node's full path depth-first, each parent before its children.
        /// </summary>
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
