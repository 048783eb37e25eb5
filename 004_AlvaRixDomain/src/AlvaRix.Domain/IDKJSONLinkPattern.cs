/*
 * Wraps one link delegate, taking a port index plus base and target JSON, so it can be handed to
 * BRIVIRIOPropertyLinker.CreateFromIDKJSONLinkPattern.
 */
using System;

namespace AlvaRix.Domain
{
    public class IDKJSONLinkPattern
    {
        public Func<int, dynamic, dynamic, dynamic> LinkMethod
        {
            get;
            private set;
        }

        public IDKJSONLinkPattern(Func<int, dynamic, dynamic, dynamic> linkMethod)
        {
            LinkMethod = linkMethod;
        }
    }
}
