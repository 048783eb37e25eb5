/*
 * Wraps a three-argument response function and builds one that writes a property's current value
 * into a dynamic JSON-like object.
 */
using Newtonsoft.Json.Linq;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    public class ResponseTemporaryPattern
    {
        public Func<int, dynamic, BRIVIRIOPropertyAPIData, dynamic> ResponseMethod { get; private set; }

        public ResponseTemporaryPattern(Func<int, dynamic, BRIVIRIOPropertyAPIData, dynamic> responseMethod)
        {
            ResponseMethod = responseMethod;
        }
    }

    class ResponseTemporaryPatternInitializer
    {
        public static ResponseTemporaryPattern Create()
        {
            ResponseTemporaryPattern pattern = new ResponseTemporaryPattern(
            (port, baseJson, propertyData) =>
            {
                var predicate = new Func<dynamic, bool>(data => data.id == propertyData.Command_id[0]);
                // The index found in Data is used to address Param, so the two are treated as
                // parallel arrays.
                int index = DynamicHelper.ForIndex(baseJson.Data, predicate);
                // Only the first CurrentValue element is parsed, and int.Parse throws on
                // non-integer text.
                baseJson.Param[index].Current = int.Parse(propertyData.CurrentValue[0]);
                // A match at index 1 also copies the value to Param[0]: "5" sets both Param[0] and
                // Param[1] to 5.
                if (index == 1)
                {
                    baseJson.Param[0].Current = int.Parse(propertyData.CurrentValue[0]);
                }

                return baseJson;
            });

            return pattern;
        }
    }
}
