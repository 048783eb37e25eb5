using BRIVIRIO;
using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    /// <summary>
    /// Stores changes from a cross point object to other cross point objects through the selected changes
    /// </summary>
    internal class IDKJSONLinkPatternStoreCrossPointToCrossPointSelect
    {
        /// <summary>
        /// Translates all updates from the initial target to all other targets specified in the configuration.
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baseJson">Contains all the updates.</param>
        /// <param name="targetJson">Is the targets in the config as properties.</param>
        /// <returns></returns>
        public static IDKJSONLinkPattern Create() => new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
        {
            // For all configurations found go
            for (int count = targetJson.Data.Count, i = 0; i <= count - 1; i++)
            {
                // Will only continue if the current enumerated update isn't empty.
                if (!string.IsNullOrWhiteSpace(baseJson.Name[i].Current.Value))
                {
                    // Marks for change using the current update as name of the target.
                    targetJson.Data[i].name = baseJson.Name[i].Current;
                }
            }
            // Returns changes to be updated
            return targetJson;
        });
    }
}
