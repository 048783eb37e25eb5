/*
 * Builds a ForConvetersVersionEventGroup from every IForConvetersVersionEvent instance TypeHelper
 * returns, keeping only those whose ProductGroupKey equals the argument exactly.
 */
using BRIVIRIO.Utility;

namespace AlvaRix.Domain;

internal class ForConvetersVersionEventGroupFactory
{
    #region Methods
    public static ForConvetersVersionEventGroup Create(string productGroupKey)
    {
        IReadOnlyList<IForConvetersVersionEvent>? implementInstances = null;

        try
        {
            implementInstances = TypeHelper.GetImplementInstances<IForConvetersVersionEvent>();
        }
        catch (KeyNotFoundException)
        {
            // On KeyNotFoundException the group is empty, so applying it leaves the converter list
            // unchanged. Other exceptions propagate.
            implementInstances = Array.Empty<IForConvetersVersionEvent>();
        }

        return new ForConvetersVersionEventGroup(implementInstances
            .Where(s => s.ProductGroupKey == productGroupKey).ToList());
    }
    #endregion
}
