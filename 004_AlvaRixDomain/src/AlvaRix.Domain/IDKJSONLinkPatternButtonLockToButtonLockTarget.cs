/*
 * Creates a link pattern that copies each base JSON parameter's Current value into the target JSON
 * parameter at the same index.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternButtonLockToButtonLockTarget
    {
        public static IDKJSONLinkPattern Create() {
            return new IDKJSONLinkPattern((port,baseJson, targetJson) => {
                // The loop is bounded by the target's count, so the base must hold at least as
                // many parameters.
                for (int count = targetJson.Target.Param.Count, i = 0; i < count; i++) {
                    dynamic dto = targetJson.Target.Param[i];

                    dto.Current = baseJson.Target.Param[i].Current;
                }
                        
                return targetJson;
            });
        }
    }
}
