/*
 * An ordered, indexable list of link target commands with a fixed MaxLength of 10.
 */
using System.Collections;
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class LinkTargetCommandGroup : IReadOnlyCollection<LinkTargetCommand>
    {
        private List<LinkTargetCommand> LinkTargets { get; set; }

        public int Count => ((IReadOnlyCollection<LinkTargetCommand>)LinkTargets).Count;

        /// <summary>
        /// Only reported to callers; nothing in this class compares Count against it.
        /// </summary>
        public int MaxLength { get; private set; } = 10;

        public LinkTargetCommandGroup(IEnumerable<LinkTargetCommand> commands)
        {
            this.LinkTargets = new List<LinkTargetCommand>();
            // The sequence is copied, so the group owns its list; the indexer setter can still
            // replace entries even though the interface is read-only.
            this.LinkTargets.AddRange(commands);
        }

        public LinkTargetCommand this[int index]
        {
            get { return this.LinkTargets[index]; }
            set { this.LinkTargets[index] = value; }
        }

        public IEnumerator<LinkTargetCommand> GetEnumerator()
        {
            return ((IEnumerable<LinkTargetCommand>)this.LinkTargets).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<LinkTargetCommand>)this.LinkTargets).GetEnumerator();
        }

        /// <summary>
        /// Returns a new empty group on each call, so callers never share one instance.
        /// </summary>
        public static LinkTargetCommandGroup Default()
        {
            return new LinkTargetCommandGroup(new List<LinkTargetCommand>());
        }
    }
}
