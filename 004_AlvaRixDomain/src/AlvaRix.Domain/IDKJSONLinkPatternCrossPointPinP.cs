/*
 * Builds two link patterns that copy each base window parameter's Current value onto the target
 * JSON's parameters and return the changed target. The two differ only in which target slot each
 * value goes to.
 */
using System.Dynamic;

namespace AlvaRix.Domain;
internal class IDKJSONLinkPatternCrossPointPinP {
    public static IDKJSONLinkPattern Create() =>
        new IDKJSONLinkPattern((port, baseJson, targetJson) => {
            int paramCount = baseJson.Window.Param.Count;
            for (int JSONIndex = 0; JSONIndex <= paramCount - 1; JSONIndex++) {
                // Window parameter i goes to target slot 2i+1, so 0→1, 1→3, 2→5, and even slots
                // stay unchanged.
                dynamic targetParam = targetJson.Param[JSONIndex * 2 + 1];
                dynamic windowParam = baseJson.Window.Param[JSONIndex];
                targetParam.Current = windowParam.Current;
            }
            return targetJson;
        });
    public static IDKJSONLinkPattern CreateVideoWindowPattern() =>
        new IDKJSONLinkPattern((port, baseJson, targetJson) => {
            int paramCount = baseJson.Window.Param.Count;
            for (int JSONIndex = 0; JSONIndex <= paramCount - 1; JSONIndex++) {
                // Window parameter i goes to target slot i+1, so target slot 0 is never written.
                dynamic targetParam = targetJson.Param[JSONIndex + 1];
                dynamic windowParam = baseJson.Window.Param[JSONIndex];
                targetParam.Current = windowParam.Current;
            }
            return targetJson;
        });
}
