/*
 * A tree node with an ID, an optional value and a child collection that sets each added child's
 * Parent to this node. Full paths are built by walking Parent links upward and joining IDs with
 * commas. GetPathes and GetChildNode walk downward depth-first, listing each node before its
 * descendants.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BRIVIRIO.Product
{
    public class ReadOnlyNode
    {
        public ReadOnlyNode(string iD)
            : this(iD, null)
        {
        }

        public ReadOnlyNode(string iD, object value)
        {
            Value = value;
            ID = iD;
            // The child collection is created with this node as owner, so Nodes is never null
            // after construction and children added through it get this node as Parent.
            Initialize();
        }

        public object Value { get; private set; }

        public ReadOnlyNode Parent { get; private set; }

        public ReadOnlyNodeCollection Nodes { get; private set; }

        /// <summary>
        /// Called by ReadOnlyNodeCollection.Add; a node added to an owner-less collection keeps a
        /// null Parent and counts as a root for paths.
        /// </summary>
        internal void SetParent(ReadOnlyNode parent)
        {
            this.Parent = parent;
        }

        private void Initialize()
        {
            Nodes = new ReadOnlyNodeCollection(this);
        }
        public string ID { get; private set; }

        public object GetValue()
        {
            return Value;
        }

        public List<string> GetPathes()
        {
            List<string> pathes = new List<string>();

            pathes.Add(GetFulPath());
            if (Nodes != null)
            {         
                foreach (var node in Nodes)
                {
                    pathes.AddRange(node.GetPathes());
                }
            }

            return pathes;
        }

        /// <summary>
        /// Example: "Item" under "Menu" under an owner-less collection gives "Menu,Item". Each call
        /// recurses up to the root, so its cost grows with depth.
        /// </summary>
        public string GetFulPath()
        {
            var path = ID;
            if (Parent != null)
            {
                path = Parent.GetFulPath() + "," + path;
            }
            return path;
        }

        /// <summary>
        /// Unlike GetPathes, this leaves the node itself out and returns only its descendants,
        /// depth-first.
        /// </summary>
        public List<ReadOnlyNode> GetChildNode()
        {
            List<ReadOnlyNode> nodes = new List<ReadOnlyNode>();

            foreach (var node in Nodes)
            {
                nodes.Add(node);
                nodes.AddRange(node.GetChildNode());
            }

            return nodes;
        }
    }
}
