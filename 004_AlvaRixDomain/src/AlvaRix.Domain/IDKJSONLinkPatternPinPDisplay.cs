/*
 * Builds link patterns that copy base parameter Current values into the target window's
 * parameters, differing only in which base index feeds each target slot.
 */
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternPinPDisplay
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((port,baseJson, targetJson) =>
            {
                int count = targetJson.Window.Param.Count;
                for (int i = 0; i <= count - 1; i++)
                {
                    // Odd base entries only: targets 0, 1, 2 read base 1, 3, 5, so the base list
                    // needs at least 2×count entries.
                    targetJson.Window.Param[i].Current = baseJson.Param[i * 2 + 1].Current;
                }

                return targetJson;
            });
        }
        public static IDKJSONLinkPattern CreateVIdeoWindowPattern()
        {
            return new IDKJSONLinkPattern((port, baseJson, targetJson) =>
            {
                int count = targetJson.Window.Param.Count;
                for (int i = 0; i <= count - 1; i++)
                {
                    // Shifted by one: target 0 reads base 1, skipping base entry 0.
                    targetJson.Window.Param[i].Current = baseJson.Param[i + 1].Current;
                }

                return targetJson;
            });
        }
    }
}
