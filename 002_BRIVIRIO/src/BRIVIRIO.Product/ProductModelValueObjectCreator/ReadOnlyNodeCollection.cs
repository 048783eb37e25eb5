/*
 * Ordered list of ReadOnlyNode children with an optional owner node. Add sets each node's Parent
 * to the owner before storing it, which is how full paths pick up ancestor IDs; a collection
 * without an owner holds roots. FindNode searches depth-first by comparing full paths, and
 * GetValue turns a miss into KeyNotFoundException.
 */
using System;
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class ReadOnlyNodeCollection : IEnumerable<ReadOnlyNode>
    {
        public ReadOnlyNodeCollection()
            : this(null, new List<ReadOnlyNode>())
        {

        }

        public ReadOnlyNodeCollection(ReadOnlyNode owner)
            : this(owner, new List<ReadOnlyNode>())
        {

        }

        public ReadOnlyNodeCollection(ReadOnlyNode owner, List<ReadOnlyNode> nodes)
        {
            Owner = owner;
            // The given list is kept as it is, and nodes already in it do not get their Parent
            // set.
            Nodes = nodes;
        }

        public ReadOnlyNode Owner { get; private set; }

        private List<ReadOnlyNode> Nodes { get; set; }

        public void Add(string text)
        {
            ReadOnlyNode node = new ReadOnlyNode(text, null);
            Add(node);
        }

        public void Add(ReadOnlyNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException();
            }
            // Adding one node to a second collection changes its Parent to the new owner while it
            // stays listed in the first.
            node.SetParent(this.Owner);
            this.Nodes.Add(node);
        }

        public void AddRange(IEnumerable<ReadOnlyNode> nodes)
        {
            if (nodes == null)
            {
                throw new ArgumentNullException();
            }
            foreach (var node in nodes)
            {
                this.Add(node);
            }
        }

        public object GetValue(string fullPath)
        {
            ReadOnlyNode node = FindNode(fullPath);
            if (node == null)
            {
                throw new KeyNotFoundException();
            }
            // A node that is found but holds a null value returns null instead of throwing.
            return node.GetValue();
        }

        /// <summary>
        /// Matching uses full paths, not IDs, so "Menu,Item" finds only Item under Menu; if paths
        /// repeat, the first depth-first match wins.
        /// </summary>
        public ReadOnlyNode FindNode(string fullPath)
        {
            ReadOnlyNode node = null;
            foreach (ReadOnlyNode n in Nodes)
            {
                if (n.GetFulPath() == fullPath)
                {
                    node = n;
                }
                else
                {
                    // On a miss, this node's subtree is searched before the next sibling.
                    node = n.Nodes.FindNode(fullPath);
                }

                if (node != null)
                {
                    return node;
                }
            }

            return null;
        }

        public IEnumerator<ReadOnlyNode> GetEnumerator()
        {
            return ((IEnumerable<ReadOnlyNode>)Nodes).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<ReadOnlyNode>)Nodes).GetEnumerator();
        }
    }
}
