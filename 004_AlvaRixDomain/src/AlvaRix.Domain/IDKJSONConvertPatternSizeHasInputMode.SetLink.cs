using BRIVIRIO;
using Newtonsoft.Json;
using System.Collections.Immutable;

namespace AlvaRix.Domain
{
    /// <summary>
    /// Converts pattern size JSON data in input mode
    /// </summary>
    internal partial class IDKJSONConvertPatternSizeHasInputMode
    {
        /// <summary>
        /// Sets the link information of a port
        /// </summary>
        /// <param name="jsonData">json data</param>
        /// <param name="portIndex">port index</param>
        /// <param name="propertyData">property data holding the current link value</param>
        /// <param name="scale">scale</param>
        /// <param name="differenceValue">value added to the current number before it is wrapped into Max / Min</param>
        private static void SetLink(dynamic jsonData, int portIndex, BRIVIRIOPropertyAPIData? propertyData, int scale, int differenceValue)
        {
            // The third current value is the link flag, so CurrentValue needs at least three
            // items.
            int currentLinkValue = int.Parse(propertyData.CurrentValue[2]);

            #region 1. Link current value
            // The link flag is stored even when it is not 1. Number[1] changes only when the ports
            // are linked.
            jsonData.Link.Param[portIndex].Current = currentLinkValue;
            #endregion

            if (currentLinkValue != 1)
            {
                return;
            }

            #region 2. Number current value wrapped into Max / Min
            int numberValue = (int)jsonData.Number[1].Param[portIndex].Current + differenceValue;
            int newValue = numberValue;
            int maxValue = (int)jsonData.Number[1].Param[portIndex].Max;
            int minValue = (int)jsonData.Number[1].Param[portIndex].Min;
            // Wraps once using Max. With Max 100 and Min 1, 95 + 10 = 105 becomes 5, and 3 - 5 =
            // -2 becomes 98.
            if (maxValue < numberValue)
            {
                newValue = numberValue - maxValue;
            }
            else if (numberValue < minValue)
            {
                newValue = numberValue + maxValue;
            }
            jsonData.Number[1].Param[portIndex].Current = newValue;
            #endregion
        }
    }
}
