/*
 * Tree of SettingItemInfo addressed by comma-joined ID paths, following the same rules as
 * ReadOnlyNode and ReadOnlyNodeCollection but typed to SettingItemInfo. Each node owns a child
 * collection created with itself as owner, and Add on that collection sets the child's Parent. A
 * full path is formed by walking Parent links up to a node with no Parent. FindNode searches
 * depth-first by comparing full paths, and GetValue throws KeyNotFoundException when nothing
 * matches.
 */
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class SettingItemInfoNode
    {
        public SettingItemInfoNode(string iD)
            : this(iD, null)
        {
        }

        public SettingItemInfoNode(string iD, SettingItemInfo info)
        {
            ID = iD;
            Info = info;
            // The owned collection is created here, so Nodes is never null, which GetPathes relies
            // on when it iterates without a check.
            Nodes = new SettingItemInfoNodeCollection(this);
        }

        public string ID { get; private set; }

        public SettingItemInfo Info { get; private set; }

        public SettingItemInfoNode Parent { get; private set; }

        public SettingItemInfoNodeCollection Nodes { get; private set; }

        /// <summary>
        /// Called from the collection's Add, so Parent reflects the last collection the node was
        /// added to.
        /// </summary>
        internal void SetParent(SettingItemInfoNode parent)
        {
            this.Parent = parent;
        }

        public SettingItemInfo GetInfo()
        {
            return Info;
        }

        /// <summary>
        /// Depth-first with this node first: menu M with items A and B gives "M", "M,A", "M,B".
        /// </summary>
        public List<string> GetPathes()
        {
            List<string> pathes = new List<string>();
            pathes.Add(GetFulPath());
            foreach (var node in Nodes)
            {
                pathes.AddRange(node.GetPathes());
            }
            return pathes;
        }

        public string GetFulPath()
        {
            // A root's path is its ID alone, and each deeper level appends a comma and its own ID.
            return Parent == null ? ID : Parent.GetFulPath() + "," + ID;
        }
    }

    /// <summary>
    /// Child list of a SettingItemInfoNode or, without an owner, the top level of a
    /// SettingItemInfoTree.
    /// </summary>
    public class SettingItemInfoNodeCollection : IEnumerable<SettingItemInfoNode>
    {
        public SettingItemInfoNodeCollection()
            : this(null, new List<SettingItemInfoNode>())
        {

        }

        public SettingItemInfoNodeCollection(SettingItemInfoNode owner)
            : this(owner, new List<SettingItemInfoNode>())
        {

        }

        public SettingItemInfoNodeCollection(SettingItemInfoNode owner, List<SettingItemInfoNode> nodes)
        {
            Owner = owner;
            // The given list is stored as it is, and nodes already in it keep whatever Parent they
            // had.
            Nodes = nodes;
        }

        public SettingItemInfoNode Owner { get; private set; }

        private List<SettingItemInfoNode> Nodes { get; set; }

        public void Add(string text)
        {
            SettingItemInfoNode node = new SettingItemInfoNode(text, null);
            Add(node);
        }

        public void Add(SettingItemInfoNode node)
        {
            if (node == null)
            {
                throw new System.ArgumentNullException();
            }
            // With a null owner the node becomes a root, so its path starts at its own ID.
            node.SetParent(this.Owner);
            this.Nodes.Add(node);
        }

        public void AddRange(IEnumerable<SettingItemInfoNode> nodes)
        {
            if (nodes == null)
            {
                throw new System.ArgumentNullException();
            }
            // Each node goes through Add, so a null element throws partway through and leaves the
            // earlier elements added.
            foreach (var node in nodes)
            {
                this.Add(node);
            }
        }

        public object GetValue(string fullPath)
        {
            SettingItemInfoNode node = FindNode(fullPath);
            if (node == null)
            {
                throw new KeyNotFoundException();
            }
            // Nodes built without info, such as menus, return null here instead of throwing.
            return node.GetInfo();
        }

        /// <summary>
        /// Every comparison rebuilds a full path by walking up to the root, so a search costs
        /// roughly the node count times the depth.
        /// </summary>
        public SettingItemInfoNode FindNode(string fullPath)
        {
            SettingItemInfoNode node = null;
            foreach (SettingItemInfoNode n in Nodes)
            {
                if (n.GetFulPath() == fullPath)
                {
                    node = n;
                }
                else
                {
                    // On a miss, this node's subtree is searched before the next sibling, which
                    // makes the first depth-first match the result.
                    node = n.Nodes.FindNode(fullPath);
                }

                if (node != null)
                {
                    return node;
                }
            }

            return null;
        }

        public IEnumerator<SettingItemInfoNode> GetEnumerator()
        {
            return ((IEnumerable<SettingItemInfoNode>)Nodes).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<SettingItemInfoNode>)Nodes).GetEnumerator();
        }
    }
}
