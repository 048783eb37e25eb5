/*
 * Holds a list of tally pins that is copied at construction and exposed only by enumeration.
 * Enumeration yields a fresh clone of each pin, and Clone builds a new group from that
 * enumeration, so the copy shares no pin objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    public class TallyPinGroup : IEnumerable<TallyPin>
    {
        private List<TallyPin> TallyPins { get; set; }

        public TallyPinGroup(IEnumerable<TallyPin> tallyPins)
        {
            if (tallyPins == null)
            {
                // Null is rejected with ArgumentException, not ArgumentNullException.
                throw new ArgumentException();
            }
            TallyPins = tallyPins.ToList();
        }

        public TallyPinGroup Clone()
        {
            return new TallyPinGroup(this);
        }

        public IEnumerator<TallyPin> GetEnumerator()
        {
            // Select is lazy, so each pin is cloned as it is reached. Two passes over the group
            // give two separate sets of clones.
            return this.TallyPins.Select<TallyPin, TallyPin>(s => s.Clone()).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
