/*
 * Builds a ForLinkersVersionEventGroup from the IForLinkersVersionEvent instances that TypeHelper
 * returns, keeping those whose ProductGroupKey equals the given key, compared ordinally.
 */
using System.Linq;
using BRIVIRIO.Utility;

namespace AlvaRix.Domain
{
    class ForLinkersVersionEventGroupFactory
    {
        public static ForLinkersVersionEventGroup Create(string productGroupKey)
        {
            return new ForLinkersVersionEventGroup(
                TypeHelper.GetImplementInstances<IForLinkersVersionEvent>()
                          .Where(s => s.ProductGroupKey == productGroupKey)
                          .ToList()
            );
        }

    }
}
